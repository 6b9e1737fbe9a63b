/*
 * Implements IVideoDal with no state kept between calls: each method builds the endpoint object
 * matching its query from its arguments, wraps it in a PlacesRequest typed for VideosResponse, and
 * awaits that request's response document.
 */
using System.Threading.Tasks;
using Places.Framework.DataAccess.Endpoint.Video.Acetrax;
using Places.Framework.Model;
using Places.Framework.Model.Video;

namespace Places.Framework.DataAccess.Video.Acetrax
{
    public sealed class VideoJsonDal : IVideoDal
    {
        /// <summary>
        /// The filter, sort and paging arguments pass through unchanged, and a null offerType is
        /// forwarded as is.
        /// </summary>
        public async Task<ResponseDocument<VideosResponse>> GetByGenre(string genreId, OfferType? offerType, OrderField orderField, OrderDirection orderDirection, int page, int pageSize)
        {
            var request = new PlacesRequest<VideosResponse>(new VideoByGenreEndpoint(genreId, offerType,orderField, orderDirection, page, pageSize));
            return await request.GetResponse();
        }

        public async Task<ResponseDocument<VideosResponse>> Search(string query, OfferType? offerType, OrderField orderField, OrderDirection orderDirection, int page, int pageSize)
        {
            var request = new PlacesRequest<VideosResponse>(new SearchEndpoint(query, offerType, orderField, orderDirection, page, pageSize));
            return await request.GetResponse();
        }

        /// <summary>
        /// Details come back in the same VideosResponse shape as the list queries.
        /// </summary>
        public async Task<ResponseDocument<VideosResponse>> GetDetails(string videoId)
        {
            var request = new PlacesRequest<VideosResponse>(new DetailEndpoint(videoId));
            return await request.GetResponse();
        }
    }
}
