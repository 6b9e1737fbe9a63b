/*
 * Exposes track operations as single awaited requests: preview, streaming and download URLs,
 * chart, search and price. Each method wraps a new endpoint object holding its arguments in a
 * PlacesRequest typed to the expected response, then returns the awaited GetResponse result as is.
 * The class keeps no state, so calls can be made in any order.
 */
using System;
using System.Threading.Tasks;
using Places.Framework.Model;  
using Places.Framework.Model.Music;
using Places.Framework.DataAccess.Endpoint;      
using Places.Framework.DataAccess.Endpoint.Music;       

namespace Places.Framework.DataAccess.Music
{
    public sealed class TrackJsonDal : ITrackDal
    {
        public async Task<ResponseDocument<UrlResponse>> GetPreviewUrl(string trackId) 
        {
            // The preview needs only the track id, while streaming and download also take a
            // release and format.
            var request = new PlacesRequest<UrlResponse>(new TrackPreviewEndpoint(trackId)); 
            return await request.GetResponse(); 
        }

        public async Task<ResponseDocument<UrlResponse>> GetStreamingUrl(string trackId,string releaseId, string formatId) 
        {
            // Arguments reach the endpoint in the same trackId, releaseId, formatId order the
            // method receives them.
            var request = new PlacesRequest<UrlResponse>(new TrackStreamingUrlEndpoint(trackId,releaseId,formatId)); 
            return await request.GetResponse(); 
        }

        public async Task<ResponseDocument<UrlResponse>> GetDownloadUrl(string trackId, string releaseId, string formatId) 
        {
            // Same shape as the streaming call; only the endpoint type differs.
            var request = new PlacesRequest<UrlResponse>(new TrackDownloadUrlEndpoint(trackId,releaseId,formatId)); 
            return await request.GetResponse(); 
        }

        /// <summary>
        /// Gets chart
        /// </summary>
        /// <param name="page">page</param>
        /// <param name="pageSize">pageSize</param>
        /// <returns>tracksResponse</returns>
        public async Task<ResponseDocument<TracksResponse>> Chart(int page, int pageSize) 
        {
            // Page and page size pass through with no range check here, so zero or negative values
            // reach the endpoint as given.
            var request = new PlacesRequest<TracksResponse>(new TrackChartEndpoint(page,pageSize)); 
            return await request.GetResponse();
        }


        /// <summary>
        /// Search
        /// </summary>
        /// <param name="page">page</param>
        /// <param name="pageSize">pageSize</param>
        /// <returns>tracksResponse</returns>
        public async Task<ResponseDocument<TracksResponse>> Search(string query, int page, int pageSize)
        {
            // The query is forwarded with no null or empty check, alongside the paging values.
            var request = new PlacesRequest<TracksResponse>(new TrackSearchEndpoint(query, page, pageSize));
            return await request.GetResponse();
        }


        /// <summary>
        /// GetPrice
        /// </summary>
        /// <returns>tracksResponse</returns>
        public async Task<ResponseDocument<TracksResponse>> GetPrice(string releaseId, string trackId)
        {
            // The endpoint takes releaseId before trackId, the reverse of the parameter order in
            // the URL methods.
            var request = new PlacesRequest<TracksResponse>(new TrackPriceEndpoint(releaseId, trackId));
            return await request.GetResponse();
        }
    }
}
