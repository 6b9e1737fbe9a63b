using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Places.Framework.Model.Music
{
    /// <summary>
    /// Specifies a list of releases. This Response's root page.
    /// </summary>
    [DataContract(Name = "response")]
    public sealed class ReleasesResponse : Response
    {
        #region data member

        /// <summary>
        /// Gets or sets the releases.
        /// </summary>
        /// <value>
        /// The releases.
        /// </value>
        [DataMember(Name = "releases")]
        public ReleasesResponsePage Releases { get; set; }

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
    /// Specifies list of releases.
    /// </summary>
    [DataContract(Name = "releases")]
    public sealed class ReleasesResponsePage : ResponsePage
    {
        #region data member

        /// <summary>
        /// Gets or sets the releases.
        /// </summary>
        /// <value>
        /// The releases.
        /// </value>
        [DataMember(Name = "release")]
        public List<Release> Releases { get; set; }

        #endregion
    }
}
