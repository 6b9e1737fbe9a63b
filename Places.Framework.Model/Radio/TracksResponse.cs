/*
 * Deserializes a track list: the response holds a page under "tracks", and the page holds the
 * Track entries under "track".
 */
using System.Collections.Generic;
using System.Runtime.Serialization;


namespace Places.Framework.Model.Radio
{
	[DataContract(Name = "response")]
    public sealed class TracksResponse : Response
	{
		[DataMember(Name = "tracks")]
		public TracksResponsePage Tracks
		{
			get; set;
		}
    }

	[DataContract(Name = "tracks")]
    public sealed class TracksResponsePage
	{
		[DataMember(Name = "track")]
		public List<Track> Tracks
		{
			get; set;
		}
	}
}
