/*
 * Wraps the "artwork" JSON list of Artwork entries found under an "artworks" key.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Places.Framework.Model.Video
{
    [DataContract(Name = "artworks")]
	internal sealed class ArtworksList
	{
        [DataMember(Name = "artwork")]
		internal List<Artwork> Artworks { get; set; }
	}
}
