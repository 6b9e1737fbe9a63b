/*
 * Video genre read from JSON; its "id" and "name" keys pass through private properties into the
 * inherited Id and Name, and "artworks" goes into a private ArtworksList.
 */
using System.Runtime.Serialization;

namespace Places.Framework.Model.Video
{
    [DataContract(Name = "videoGenre")]
    public sealed class Genre : PlaceItem
    {
        [DataMember(Name = "artworks")]
        private ArtworksList InternalArtworks { get; set; }
        
        [DataMember(Name = "id")]
        private string InternalId { get { return base.Id; } set { base.Id = value; } }

        [DataMember(Name = "name")]
        private string InternalName { get { return base.Name; } set { base.Name = value; } }
    }
}
