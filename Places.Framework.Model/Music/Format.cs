using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Places.Framework.Model.Music
{
    /// <summary>
    /// Specifies a Format.
    /// </summary>
    [DataContract(Name = "format")]
    public sealed class Format
    {
        /// <summary>
        /// Gets or sets the identifier.
        /// </summary>
        /// <value>
        /// The identifier.
        /// </value>
        [DataMember(Name = "id")]
        public string Id { get; set; }

        /// <summary>
        /// Gets or sets the file extension.
        /// </summary>
        /// <value>
        /// The file extension.
        /// </value>
        [DataMember(Name = "file")]
        public string File { get; set; }

        /// <summary>
        /// Gets or sets the bit rate in Bits per second.
        /// </summary>
        /// <value>
        /// The bit rate.
        /// </value>
        [DataMember(Name = "bitRate")]
        public int BitRate { get; set; }

        /// <summary>
        /// Gets or sets Is DRM free.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is drm free; otherwise, <c>false</c>.
        /// </value>
        [DataMember(Name = "drmFree")]
        public string IsDrmFree { get; set; }
    }

    /// <summary>
    /// Holds a list of Format
    /// </summary>
    [DataContract(Name = "formats")]
    internal sealed class FormatsList
    {
        /// <summary>
        /// Gets or sets the formats.
        /// </summary>
        /// <value>
        /// The formats.
        /// </value> 
        [DataMember(Name = "format")]
        internal List<Format> Formats { get; set; }
    }
}
