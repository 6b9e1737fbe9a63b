/*
 * Implements IArtistDal by building an endpoint from each method's arguments, wrapping it in a
 * PlacesRequest typed to the expected response, and awaiting that request's result. The class
 * keeps no state, so calls can come in any order and each one creates its own request.
 */
using System;
using System.Threading.Tasks;
using Places.Framework.Model;
using Places.Framework.DataAccess.Endpoint.Radio;
using Places.Framework.Model.Radio;

namespace Places.Framework.DataAccess.Radio
{
    /// <summary>JSON Data Access for Radio Artist</summary>
    public sealed class ArtistJsonDal : IArtistDal
    {
        /// <summary>Search all available artists</summary>
        public async Task<ResponseDocument<ArtistsResponse>> Search(string query)
        {
            // The query goes to the endpoint unchanged, with no null or empty check here.
            var endpoint = new ArtistSearchEndpoint(query);
            var request = new PlacesRequest<ArtistsResponse>(endpoint);
            return await request.GetResponse();
        }

        /// <summary>Consume Featured Artist Service</summary>
        public async Task<ResponseDocument<ArtistsResponse>> Featured(int page, int pageSize)
        {
            // Page and pageSize are passed as given, without any range check.
            var endpoint = new ArtistFeaturedEndpoint(page, pageSize);
            var request = new PlacesRequest<ArtistsResponse>(endpoint);
            return await request.GetResponse();
        }

        /// <summary>Consume Tracks for an Artist</summary>
        public async Task<ResponseDocument<TracksResponse>> GetTracks(string artistId)
        {
            // This request is typed to TracksResponse rather than ArtistsResponse.
            var endpoint = new ArtistStationEndpoint(artistId);
            var request = new PlacesRequest<TracksResponse>(endpoint);
            return await request.GetResponse();
        }
        
    }
}
