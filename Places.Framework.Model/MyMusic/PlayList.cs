using System.Collections.Generic;
using System.Runtime.Serialization;
using Places.Framework.Model.Music;


namespace Places.Framework.Model.MyMusic
{
    /// <summary>
    /// Specifies a play list item.
    /// </summary>
    [DataContract(Name = "playlist")]
    public sealed class PlayList : PlaceItem
    {
        /// <summary>
        /// Gets or sets the tracks.
        /// </summary>
        /// <value>
        /// The tracks.
        /// </value>
        [DataMember(Name = "tracks")]
        private TracksList InternalTracks { get; set; }

        /// <summary>
        /// Gets or sets the tracks.
        /// </summary>
        /// <value>
        /// The tracks.
        /// </value>
        public List<Track> Tracks
        {
            get
            {
                // Built on first read as a copy of the deserialized tracks, then cached. Setting
                // null forces a rebuild from InternalTracks.
                if (tracks == null)
                {
                    if (InternalTracks != null && InternalTracks.Tracks != null)
                    {
                        tracks = new List<Track>(InternalTracks.Tracks);
                    }
                    else
                    {
                        // No "tracks" object or no inner list gives an empty list rather than
                        // null.
                        tracks = new List<Track>();
                    }
                }

                return tracks;
            }

            set
            {
                tracks = value;
            }
        }

        /// <inheritdoc />
        [DataMember(Name = "id")]
        // ReSharper disable once UnusedMember.Local
        private string InternalId
        {
            get { return Id; }
            set { Id = value; }
        }

        /// <inheritdoc />
        [DataMember(Name = "name")]
        // ReSharper disable once UnusedMember.Local
        private string InternalName
        {
            get { return Name; }
            set { Name = value; }
        }

        private List<Track> tracks;
    }
}
