/*
 * Deserializes a subgenre list: the response holds a page under "subgenres", and that page holds
 * the Subgenre entries under "subgenre".
 */
using System.Collections.Generic;
using System.Runtime.Serialization;


namespace Places.Framework.Model.Radio
{
	[DataContract(Name = "response")]
    public sealed class SubgenresResponse : Response
	{
		[DataMember(Name = "subgenres")]
		public SubgenresResponsePage Subgenres
		{
			get; set;
		}
	}


	[DataContract(Name = "subgenres")]
	public sealed class SubgenresResponsePage
	{
		[DataMember(Name = "subgenre")]
		public List<Subgenre> Subgenres
		{
			get; set;
		}
	}
}
