using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Places.Framework.Model.MyMusic
{
    /// <summary>
    /// Specifies a list of play lists. This Response's root page.
    /// </summary>
    [DataContract(Name = "response")]
    public sealed class PlayListResponse : Response
    {
        #region data member
        
        /// <summary>
        /// Gets or sets the play lists.
        /// </summary>
        /// <value>
        /// The play lists.
        /// </value>
        [DataMember(Name = "playlists")]
        public PlayListResponsePage PlayLists { get; set; }

        #endregion
    }

    /// <summary>
    /// Specifies list of play lists.
    /// </summary>
    [DataContract(Name = "playlists")]
    public class PlayListResponsePage : ResponsePage
    {        
        /// <summary>
        /// Gets or sets the play lists.
        /// </summary>
        /// <value>
        /// The play lists.
        /// </value>
        [DataMember(Name = "playlist")]
        public List<PlayList> PlayLists { get; set; }
    }
}
