using System.Runtime.Serialization;

namespace Places.Framework.Model.Music
{
    /// <summary>
    /// Holds download url of track.
    /// </summary>
    [DataContract(Name = "downloadUrl")]
    public sealed class DownloadUrl
    {
        /// <summary>
        /// Gets or sets internal URL.
        /// </summary>
        /// <value>
        /// The internal URL.
        /// </value>
        [DataMember(Name = "url")]
        private string InternalUrl { get; set; }

        /// <summary>
        /// Gets or sets the format.
        /// </summary>
        /// <value>
        /// The format.
        /// </value>
        [DataMember(Name = "format")]
        internal Format Format { get; set; }
    }
}
