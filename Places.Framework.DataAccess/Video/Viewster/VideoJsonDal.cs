/*
 * Fetches video lists, search results, details and streaming links by pairing one endpoint object
 * with a PlacesRequest typed to VideosResponse and awaiting its response. The class holds no
 * fields, so calls share no state and may be made in any order. Paging values and identifiers pass
 * straight to the endpoints without checks here.
 */
using System;
using System.Threading.Tasks;
using Places.Framework.DataAccess.Endpoint.Video.Viewster;
using Places.Framework.Model;
using Places.Framework.Model.Video;

namespace Places.Framework.DataAccess.Video.Viewster
{
    public sealed class VideoJsonDal : IVideoDal
    {
        /// <summary>
        /// page and pageSize go to the endpoint unchanged, so their allowed range and whether
        /// numbering starts at zero or one are not settled in this class.
        /// </summary>
        public async Task<ResponseDocument<VideosResponse>> GetTopOfWeek(int page, int pageSize)
        {
            var request = new PlacesRequest<VideosResponse>(new TopOfWeekEndpoint(page, pageSize));
            return await request.GetResponse();
        }

        public async Task<ResponseDocument<VideosResponse>> GetFree(int page, int pageSize)
        {
            var request = new PlacesRequest<VideosResponse>(new FreeEndpoint(page, pageSize));
            return await request.GetResponse();
        }

        public async Task<ResponseDocument<VideosResponse>> GetHighlights(int page, int pageSize)
        {
            var request = new PlacesRequest<VideosResponse>(new HighlightsEndpoint(page, pageSize));
            return await request.GetResponse();
        }

        public async Task<ResponseDocument<VideosResponse>> Search(string query, int page, int pageSize)
        {
            var request = new PlacesRequest<VideosResponse>(new SearchEndpoint(query, page, pageSize));
            return await request.GetResponse();
        }

        public async Task<ResponseDocument<VideosResponse>> GetSimilar(string videoId, int page, int pageSize)
        {
            var request = new PlacesRequest<VideosResponse>(new SimilarEndpoint(videoId, page, pageSize));
            return await request.GetResponse();
        }

        public async Task<ResponseDocument<VideosResponse>> GetByGenre(string genreId, int page, int pageSize)
        {
            var request = new PlacesRequest<VideosResponse>(new VideoByGenreEndpoint(genreId, page, pageSize));
            return await request.GetResponse();
        }

        public async Task<ResponseDocument<VideosResponse>> GetDetails(string videoId)
        {
            // Details are requested for the Pc device type on every call, because this method has
            // no parameter that chooses another device.
            var request = new PlacesRequest<VideosResponse>(new DetailEndpoint(videoId, DeviceType.Pc));
            return await request.GetResponse();
        }

        public async Task<ResponseDocument<VideosResponse>> GetStreamingUrl(string videoId, StreamingUrlType streamingUrlType, string language,
            double price, string currency)
        {
            // The streaming reply is read into the same VideosResponse type as the listings, and
            // price and currency are passed on as given, with no rounding or validation here.
            var request = new PlacesRequest<VideosResponse>(new FreeOrAdvertisedStreamingUrlEndpoint(videoId, streamingUrlType, language, price, currency));
            return await request.GetResponse();
        }
    }
}
