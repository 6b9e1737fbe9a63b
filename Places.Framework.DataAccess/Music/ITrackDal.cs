/*
 * Declares track calls in two groups: three URL fetches that return a UrlResponse, and three track
 * queries that return a TracksResponse.
 */
namespace Places.Framework.DataAccess.Music
{
    using System.Threading.Tasks;
    using Places.Framework.Model;
    using Places.Framework.Model.Music;

    public interface ITrackDal
    {
        Task<ResponseDocument<UrlResponse>> GetPreviewUrl(string trackId);
        /// <summary>
        /// Streaming and download URLs need the release and format ids as well as the track id. The
        /// preview URL needs only the track id.
        /// </summary>
        Task<ResponseDocument<UrlResponse>> GetStreamingUrl(string trackId, string releaseId, string formatId);
        Task<ResponseDocument<UrlResponse>> GetDownloadUrl(string trackId, string releaseId, string formatId);
        Task<ResponseDocument<TracksResponse>> Chart(int page, int pageSize);
        Task<ResponseDocument<TracksResponse>> Search(string query, int page, int pageSize);
        /// <summary>
        /// GetPrice takes the release id before the track id, the reverse of the URL calls.
        /// </summary>
        Task<ResponseDocument<TracksResponse>> GetPrice(string releaseId, string trackId);
    }
}
