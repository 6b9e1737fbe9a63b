/*
 * Maps a subgenre entry onto the inherited radio item properties. Only the id and name are
 * forwarded, so other inherited fields are not read from the feed.
 */
using System.Runtime.Serialization;


namespace Places.Framework.Model.Radio
{
	[DataContract(Name = "subgenre")]
    public sealed class Subgenre : PlayableRadioItem
	{
		[DataMember(Name = "id")]
		private string InternalId
		{
			get
			{
				return this.Id;
			}
			set
			{
				this.Id = value;
			}
		}

		[DataMember(Name = "name")]
		private string InternalName
		{
			get
			{
				return this.Name;
			}
			set
			{
				this.Name = value;
			}
		}
	}
}
