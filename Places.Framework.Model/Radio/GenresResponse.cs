using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Places.Framework.Model.Radio
{
    /// <summary>
    /// Specifies a list of genres. This Response's root page.
    /// </summary>
    [DataContract(Name = "response")]
    public sealed class GenresResponse : Response
    {
        #region data member

        /// <summary>
        /// Gets or sets the genres.
        /// </summary>
        /// <value>
        /// The genres.
        /// </value>
        [DataMember(Name = "genres")]
        public GenresResponsePage Genres { get; set; }

        #endregion
    }

    /// <summary>
    /// Specifies list of genres.
    /// </summary>
    [DataContract(Name = "genres")]
    public sealed class GenresResponsePage : ResponsePage
    {        
        /// <summary>
        /// Gets or sets the genres.
        /// </summary>
        /// <value>
        /// The genres.
        /// </value>
        [DataMember(Name = "genre")]
        public List<Genre> Genres { get; set; }
    }
}
