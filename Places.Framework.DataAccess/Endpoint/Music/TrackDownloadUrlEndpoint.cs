using Foundation = Ixrinor.Foundation.Core;

using Places.Framework.Model.Music;

namespace Places.Framework.DataAccess.Endpoint.Music
{
    /// <summary>
    /// Get Track Download Url endpoint wrapper.
    /// </summary>
    public sealed class TrackDownloadUrlEndpoint : PlacesEndpoint
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TrackDownloadUrlEndpoint" /> class.
        /// </summary>
        public TrackDownloadUrlEndpoint(string trackId, string releaseId, string formatId) : base(SecurityType.Protected, "/places/user/locker/download")
        {
            // Required params
            this.Parameters.Add("trackId", trackId);
            // All three identifiers are required, and a null value fails in ToUri. This endpoint
            // is Protected, so the URI uses https.
            this.Parameters.Add("releaseId", releaseId);
            // The format identifier goes through as given.
            this.Parameters.Add("formatId", formatId);
        }
    }
}
