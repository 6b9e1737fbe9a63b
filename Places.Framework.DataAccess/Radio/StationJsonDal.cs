/*
 * Fetches radio station lists and one station's tracks: each method wraps one endpoint object in a
 * typed PlacesRequest and awaits the reply. Nothing is shared between calls.
 */
using System.Threading.Tasks;
using Places.Framework.DataAccess.Endpoint.Radio;
using Places.Framework.Model;
using Places.Framework.Model.Radio;

namespace Places.Framework.DataAccess.Radio
{
    public sealed class StationJsonDal : IStationDal
    {
        /// <summary>
        /// Takes no argument, so the endpoint alone decides which stations are featured.
        /// </summary>
        public async Task<ResponseDocument<StationsResponse>> GetBroadcastFeatured()
        {
            var request = new PlacesRequest<StationsResponse>(new BroadcastFeaturedStationsEndpoint());
            return await request.GetResponse();
        }

        public async Task<ResponseDocument<StationsResponse>> GetByGenre(string genre)
        {
            var request = new PlacesRequest<StationsResponse>(new BroadcastStationsByGenreEndpoint(genre));
            return await request.GetResponse();
        }

        /// <summary>
        /// Replies with TracksResponse rather than StationsResponse, the same reply type as the
        /// mood track methods.
        /// </summary>
        public async Task<ResponseDocument<TracksResponse>> GetTracks(string stationId)
        {
            var request = new PlacesRequest<TracksResponse>(new BroadcastStationEndpoint(stationId));
            return await request.GetResponse();
        }
    }
}
