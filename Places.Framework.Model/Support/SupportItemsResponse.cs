/*
 * Deserializes a list of support items: the response holds a page under "supportItems", and the
 * page holds the SupportItem entries under "supportItem".
 */
using System.Collections.Generic;
using System.Runtime.Serialization;


namespace Places.Framework.Model.Support
{
	[DataContract(Name = "response")]
    public sealed class SupportItemsResponse : Response
    {
		[DataMember(Name = "supportItems")]
		public SupportItemsResponsePage SupportItems
		{
			get; set;
		}
	}

	[DataContract(Name = "supportItems")]
	public sealed class SupportItemsResponsePage
	{
		[DataMember(Name = "supportItem")]
		public List<SupportItem> SupportItems
		{
			get; set;
		}
	}
}
