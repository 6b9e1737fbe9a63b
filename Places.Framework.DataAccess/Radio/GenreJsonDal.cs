/*
 * Fetches radio genre, subgenre and track listings: each method wraps an endpoint object, built
 * from its single argument, in a PlacesRequest typed to the expected response, then awaits its
 * GetResponse. The class holds no fields, so calls need no set order.
 */
using System.Threading.Tasks;
using Places.Framework.DataAccess.Endpoint.Radio;
using Places.Framework.Model;
using Places.Framework.Model.Radio;

namespace Places.Framework.DataAccess.Radio
{
    public sealed class GenreJsonDal : IGenreDal
    {
        /// <summary>
        /// Builds the same request as Get(mood), passing an empty string as the mood.
        /// </summary>
        public async Task<ResponseDocument<GenresResponse>> Get()
        {
            PlacesRequest<GenresResponse> request = new PlacesRequest<GenresResponse>(new GenresEndpoint(string.Empty));
            
            return await request.GetResponse();
        }

        public async Task<ResponseDocument<GenresResponse>> Get(string mood)
        {
            PlacesRequest<GenresResponse> request = new PlacesRequest<GenresResponse>(new GenresEndpoint(mood));
            
            return await request.GetResponse();
        }

        public async Task<ResponseDocument<SubgenresResponse>> GetSubgenres(string genreId)
        {
            PlacesRequest<SubgenresResponse> request = new PlacesRequest<SubgenresResponse>(new SubgenresEndpoint(genreId));

            return await request.GetResponse();
        }

        /// <summary>
        /// Tracks come from GenreStationEndpoint keyed by the genre string, while
        /// GetSubgenresTracks uses SubgenreStationEndpoint; both return the same TracksResponse
        /// shape.
        /// </summary>
        public async Task<ResponseDocument<TracksResponse>> GetTracks(string genre)
        {
            var request = new PlacesRequest<TracksResponse>(new GenreStationEndpoint(genre));

            return await request.GetResponse();
        }

        public async Task<ResponseDocument<TracksResponse>> GetSubgenresTracks(string subgenreId)
        {
            var request = new PlacesRequest<TracksResponse>(new SubgenreStationEndpoint(subgenreId));

            return await request.GetResponse();
        }
    }
}
