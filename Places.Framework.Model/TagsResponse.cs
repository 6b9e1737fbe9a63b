/*
 * Deserializes a tag list: the response holds a page under "tags", derived from ResponsePage, and
 * the page holds Tag entries under "tag".
 */
using System.Collections.Generic;
using System.Runtime.Serialization;


namespace Places.Framework.Model
{
	[DataContract(Name = "response")]
    public sealed class TagsResponse : Response
    {
		[DataMember(Name = "tags")]
		public TagsResponsePage Tags
		{
			get; set;
		}
    }

	[DataContract(Name = "tags")]
	public sealed class TagsResponsePage : ResponsePage
	{
		[DataMember(Name = "tag")]
		public List<Tag> Tags
		{
			get; set;
		}
	}
}
