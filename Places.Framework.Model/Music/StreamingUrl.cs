using System.Runtime.Serialization;

namespace Places.Framework.Model.Music
{
    /// <summary>
    /// Holds streaming url of track.
    /// </summary>
    [DataContract(Name = "streamingUrl")]
    public sealed class StreamingUrl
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
        /// Gets or sets internal format.
        /// </summary>
        /// <value>
        /// The internal format.
        /// </value>
        [DataMember(Name = "format")]
        internal Format InternalFormat { get; set; }

        /// <summary>
        /// Gets format identifier.
        /// </summary>
        /// <value>
        /// The format identifier.
        /// </value>
        public string FormatID
        {
            get
            {
                // A stream without a "format" object reports an empty string, never null.
                if (InternalFormat != null)
                {
                    return InternalFormat.Id;
                }

                return string.Empty;
            }

            // The setter is empty, so assigning FormatID has no effect; the value always comes
            // from InternalFormat.
            private set
            {
            }
        }
    }
}
