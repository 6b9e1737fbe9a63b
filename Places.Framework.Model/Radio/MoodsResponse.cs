/*
 * Deserializes a mood list: the response holds a page under "moods", and the page holds the Mood
 * entries under "mood".
 */
using System.Collections.Generic;
using System.Runtime.Serialization;


namespace Places.Framework.Model.Radio
{
	[DataContract(Name = "response")]
    public sealed class MoodsResponse : Response
	{
		[DataMember(Name = "moods")]
		public MoodsResponsePage Moods
		{
			get; set;
		}
	}


	[DataContract(Name = "moods")]
	public sealed class MoodsResponsePage
	{
		[DataMember(Name = "mood")]
		public List<Mood> Moods
		{
			get; set;
		}
	}
}
