using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Places.Framework.Model.Music
{
    /// <summary>
    /// Specifies a list of artists. This Response's root page.
    /// </summary>
    [DataContract(Name = "response")]
    public sealed class ArtistsResponse : Response
    {
        #region data member

        /// <summary>
        /// Gets or sets the artists.
        /// </summary>
        /// <value>
        /// The artists.
        /// </value>
        [DataMember(Name = "artists")]
        public ArtistsResponsePage Artists { get; set; }

        #endregion
    }

    /// <summary>
    /// Specifies list of artists.
    /// </summary>
    [DataContract(Name = "artists")]
    public sealed class ArtistsResponsePage : ResponsePage
    {        
        /// <summary>
        /// Gets or sets the artists.
        /// </summary>
        /// <value>
        /// The artists.
        /// </value>
        [DataMember(Name = "artist")]
        public List<Artist> Artists { get; set; }
    }
}
