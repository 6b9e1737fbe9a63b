/*
 * Fetches music release data by pairing each kind of query (search, details, recommendations,
 * chart, top, new and by tag) with its own endpoint object, run through a PlacesRequest typed to
 * ReleasesResponse. Every method takes the same path: build the endpoint from its arguments, wrap
 * it in a request, await GetResponse and return that ResponseDocument as received. The class holds
 * no fields, so calls share no state and need no order.
 */
using System;
using System.Runtime.Serialization.Json;
using System.Threading.Tasks;
using Places.Framework.DataAccess.Endpoint;
using Places.Framework.DataAccess.Endpoint.Music;
using Places.Framework.Model;
using Places.Framework.Model.Music;

namespace Places.Framework.DataAccess.Music
{
    /// <summary>
    /// Each call makes a fresh request object, and nothing is cached between calls.
    /// </summary>
    public sealed class ReleaseJsonDal : IReleaseDal
    {
        /// <summary>
        /// page and pageSize are forwarded with no range check here, so zero or negative values
        /// reach the endpoint as given.
        /// </summary>
        public async Task<ResponseDocument<ReleasesResponse>> Search(string query, int page, int pageSize)
        {
            var request = new PlacesRequest<ReleasesResponse>(new ReleaseSearchEndpoint(query, page, pageSize));
            return await request.GetResponse();
        }

        public async Task<ResponseDocument<ReleasesResponse>> GetDetails(string releaseId, int page, int pageSize)
        {
            var request = new PlacesRequest<ReleasesResponse>(new ReleaseDetailEndpoint(releaseId, page, pageSize));
            return await request.GetResponse();
        }

        public async Task<ResponseDocument<ReleasesResponse>> GetRecommended(string releaseId, int page, int pageSize)
        {
            // The recommend endpoint takes an extra leading argument, passed null here, with the
            // release id second; swapping them would put the id in the wrong slot.
            var request = new PlacesRequest<ReleasesResponse>(new ReleaseRecommendEndpoint(null, releaseId, page, pageSize));
            return await request.GetResponse();
        }

        public async Task<ResponseDocument<ReleasesResponse>> Chart(Period period, int page, int pageSize)
        {
            var request = new PlacesRequest<ReleasesResponse>(new ReleaseChartEndpoint(period, page, pageSize));
            return await request.GetResponse();
        }

        /// <summary>
        /// tags is forwarded as one string, with no splitting or joining of multiple tags in this
        /// method.
        /// </summary>
        public async Task<ResponseDocument<ReleasesResponse>> GetTop(string tags, int page, int pageSize)
        {
            var request = new PlacesRequest<ReleasesResponse>(new ReleaseTopByTagEndpoint(tags, page, pageSize));
            return await request.GetResponse();
        }

        public async Task<ResponseDocument<ReleasesResponse>> GetNew(string tags, int page, int pageSize)
        {
            var request = new PlacesRequest<ReleasesResponse>(new ReleaseNewByTagEndpoint(tags, page, pageSize));
            return await request.GetResponse();
        }

        /// <summary>
        /// Retrieves releases associated with specific tag.
        /// </summary>
        public async Task<ResponseDocument<ReleasesResponse>> GetByTag(string tag, int page, int pageSize)
        {
            var request = new PlacesRequest<ReleasesResponse>(new ReleaseByTagEndpoint(tag, page, pageSize));
            return await request.GetResponse();
        }
    }
}
