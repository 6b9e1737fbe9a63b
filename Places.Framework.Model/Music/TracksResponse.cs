using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Places.Framework.Model.Music
{
    /// <summary>
    /// Specifies a list of tracks. This Response's root page.
    /// </summary>
    [DataContract(Name = "response")]
    public sealed class TracksResponse : Response
    {
        #region data member

        /// <summary>
        /// Gets or sets the tracks.
        /// </summary>
        /// <value>
        /// The tracks.
        /// </value>
        [DataMember(Name = "tracks")]
        public TracksResponsePage Tracks { get; set; }

        #endregion
    }

    /// <summary>
    /// Specifies list of tracks.
    /// </summary>
    [DataContract(Name = "tracks")]
    public sealed class TracksResponsePage : ResponsePage
    {        
        /// <summary>
        /// Gets or sets the tracks.
        /// </summary>
        /// <value>
        /// The tracks.
        /// </value>
        [DataMember(Name = "track")]
        public List<Track> Tracks { get; set; }
    }
}
