using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Places.Framework.Model.Music
{
    /// <summary>
    /// Holds urls info of track.
    /// </summary>
    [DataContract(Name = "urls")]
    public sealed class UrlsInfo
    {
        /// <summary>
        /// Gets or sets internal download urls.
        /// </summary>
        /// <value>
        /// The internal download urls.
        /// </value>
        [DataMember(Name = "downloadUrl")]
        private List<DownloadUrl> InternalDownloadUrls { get; set; }

        /// <summary>
        /// Gets or sets internal streaming url.
        /// </summary>
        /// <value>
        /// The internal streaming URL.
        /// </value>
        [DataMember(Name = "streamingUrl")]
        private List<StreamingUrl> InternalStreamingUrl { get; set; }

        /// <summary>
        /// Gets streaming url of track.
        /// </summary>
        /// <value>
        /// The streaming URL.
        /// </value>
        public StreamingUrl StreamingUrl
        {
            get
            {
                // Only the first streaming entry is used; any further formats in the list are
                // ignored.
                if (InternalStreamingUrl != null && InternalStreamingUrl.Count() > 0)
                {
                    return InternalStreamingUrl.First();
                }
                
                // A missing or empty list gives a new empty object on every read, never null.
                return new StreamingUrl();
            }

            // The setter is empty, so assignments are discarded.
            private set
            {
            }
        }
    }
}
