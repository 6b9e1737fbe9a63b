/*
 * Page of videos: the "video" JSON list added on top of what ResponsePage already carries.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Places.Framework.Model.Video
{
    [DataContract(Name = "videos")]
    public sealed class VideosResponsePage : ResponsePage
    {
        [DataMember(Name = "video")]
        public List<Video> Videos { get; set; }
    }
}
