/*
 * Declares Viewster video calls that all return a VideosResponse document: paged lists, search,
 * similar videos, genre listing, details and the streaming URL.
 */
namespace Places.Framework.DataAccess.Video.Viewster
{
    using System.Threading.Tasks;
    using DataAccess.Endpoint.Video.Viewster;
    using Places.Framework.Model;
    using Places.Framework.Model.Video;

    public interface IVideoDal
    {
        Task<ResponseDocument<VideosResponse>> GetTopOfWeek(int page, int pageSize);
        Task<ResponseDocument<VideosResponse>> GetFree(int page, int pageSize);
        Task<ResponseDocument<VideosResponse>> GetHighlights(int page, int pageSize);
        Task<ResponseDocument<VideosResponse>> Search(string query, int page, int pageSize);
        Task<ResponseDocument<VideosResponse>> GetSimilar(string videoId, int page, int pageSize);
        Task<ResponseDocument<VideosResponse>> GetByGenre(string genreId, int page, int pageSize);
        /// <summary>
        /// Details take only a video id, with no paging.
        /// </summary>
        Task<ResponseDocument<VideosResponse>> GetDetails(string videoId);
        /// <summary>
        /// The streaming URL also comes back as VideosResponse rather than UrlResponse. The call
        /// takes a StreamingUrlType, a language, and a price with its currency.
        /// </summary>
        Task<ResponseDocument<VideosResponse>> GetStreamingUrl(string videoId, StreamingUrlType streamingUrlType, string language, double price, string currency);
    }
}
