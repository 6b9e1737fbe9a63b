using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Places.Framework.Model.Radio
{
    /// <summary>
    /// Holds a list of Genre.
    /// </summary>
    [DataContract(Name = "genres")]
    internal sealed class GenresList
    {
        /// <summary>
        /// Gets or sets the genres.
        /// </summary>
        /// <value>
        /// The genres.
        /// </value>
        [DataMember(Name = "genre")]
        internal List<Genre> Genres { get; set; }
    }
}
