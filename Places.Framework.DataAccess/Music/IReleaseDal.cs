/*
 * Declares paged asynchronous release queries that all return a ReleasesResponse document, whether
 * they search, fetch details, recommend, chart or filter by tag.
 */
namespace Places.Framework.DataAccess.Music
{
    using System.Threading.Tasks;
    using Places.Framework.DataAccess.Endpoint;
    using Places.Framework.Model;
    using Places.Framework.Model.Music;

    public interface IReleaseDal
    {
        Task<ResponseDocument<ReleasesResponse>> Search(string query, int page, int pageSize);
        /// <summary>
        /// Details are paged too, with page and pageSize like the list calls.
        /// </summary>
        Task<ResponseDocument<ReleasesResponse>> GetDetails(string releaseId, int page, int pageSize);
        Task<ResponseDocument<ReleasesResponse>> GetRecommended(string releaseId, int page, int pageSize);
        /// <summary>
        /// Chart takes a Period rather than a tag or id string.
        /// </summary>
        Task<ResponseDocument<ReleasesResponse>> Chart(Period period, int page, int pageSize);
        /// <summary>
        /// GetTop and GetNew take a tags string, while GetByTag takes a single tag.
        /// </summary>
        Task<ResponseDocument<ReleasesResponse>> GetTop(string tags, int page, int pageSize);
        Task<ResponseDocument<ReleasesResponse>> GetNew(string tags, int page, int pageSize);
        Task<ResponseDocument<ReleasesResponse>> GetByTag(string tag, int page, int pageSize);
    }
}
