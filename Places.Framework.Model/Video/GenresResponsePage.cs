/*
 * Holds the "videoGenre" JSON list that a GenresResponse carries, one Genre per entry.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Places.Framework.Model.Video
{
    [DataContract(Name = "videoGenres")]
    public sealed class GenresResponsePage
    {
        [DataMember(Name = "videoGenre")]
        public List<Genre> Genres { get; set; }
    }
}
