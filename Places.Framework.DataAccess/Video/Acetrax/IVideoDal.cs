/*
 * Declares Acetrax video lookups that return VideosResponse: paged genre listing and search, plus
 * details by video id.
 */
namespace Places.Framework.DataAccess.Video.Acetrax
{
    using System.Threading.Tasks;
    using Places.Framework.Model;
    using Places.Framework.Model.Video;

    public interface IVideoDal
    {
        /// <summary>
        /// OfferType is nullable, so the offer filter may be left out. Ordering uses the same
        /// OrderField and OrderDirection pair as the book queries.
        /// </summary>
        Task<ResponseDocument<VideosResponse>> GetByGenre(string genreId, OfferType? offerType, OrderField orderField, OrderDirection orderDirection, int page, int pageSize);
        Task<ResponseDocument<VideosResponse>> Search(string query, OfferType? offerType, OrderField orderField, OrderDirection orderDirection, int page, int pageSize);
        Task<ResponseDocument<VideosResponse>> GetDetails(string videoId);
    }
}
