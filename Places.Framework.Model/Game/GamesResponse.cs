using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Places.Framework.Model.Game
{
    /// <summary>
    /// Specifies a list of games. This Response's root page.
    /// </summary>
    [DataContract(Name = "response")]
    public sealed class GamesResponse : Response
    {
        #region data member

        /// <summary>
        /// Gets or sets the games.
        /// </summary>
        /// <value>
        /// The games.
        /// </value>
        [DataMember(Name = "applications")]
        public GamesResponsePage Games { get; set; }

        #endregion
    }

    /// <summary>
    /// Specifies list of games.
    /// </summary>
    [DataContract(Name = "applications")]
    public sealed class GamesResponsePage
    {        
        /// <summary>
        /// Gets or sets the games.
        /// </summary>
        /// <value>
        /// The games.
        /// </value>
        [DataMember(Name = "application")]
        public List<Game> Games { get; set; }
    }
}
