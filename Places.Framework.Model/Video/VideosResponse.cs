/*
 * Response whose "videos" member holds a VideosResponsePage of videos.
 */
using System.Runtime.Serialization;

namespace Places.Framework.Model.Video
{
	[DataContract(Name = "response")]
	public sealed class VideosResponse : Response
	{
		[DataMember(Name = "videos")]
		public VideosResponsePage Videos {get;set;}
	}
}
