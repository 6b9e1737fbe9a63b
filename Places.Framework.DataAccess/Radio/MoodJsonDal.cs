/*
 * Fetches mood lists and mood-based track lists for radio: each method wraps one endpoint object
 * in a PlacesRequest typed to the expected reply and awaits it. No state is kept, so the calls may
 * come in any order.
 */
using System.Threading.Tasks;
using Places.Framework.DataAccess.Endpoint.Radio;
using Places.Framework.Model;
using Places.Framework.Model.Radio;

namespace Places.Framework.DataAccess.Radio
{
    public sealed class MoodJsonDal : IMoodDal
    {
        public async Task<ResponseDocument<MoodsResponse>> Get()
        {
            // Uses the same endpoint type as Get(genre), passing an empty genre.
            var request = new PlacesRequest<MoodsResponse>(new MoodsEndpoint(string.Empty));
            return await request.GetResponse();
        }

        public async Task<ResponseDocument<MoodsResponse>> Get(string genre)
        {
            var request = new PlacesRequest<MoodsResponse>(new MoodsEndpoint(genre));
            return await request.GetResponse();
        }

        public async Task<ResponseDocument<TracksResponse>> GetTracks(string mood)
        {
            var request = new PlacesRequest<TracksResponse>(new MoodStationEndpoint(mood));
            return await request.GetResponse();
        }

        /// <summary>
        /// Tracks come from a genre-wide mood station endpoint here, unlike GetTracks, which
        /// targets a single mood.
        /// </summary>
        public async Task<ResponseDocument<TracksResponse>> GetAllMoodsTracks(string genre)
        {
            var request = new PlacesRequest<TracksResponse>(new MoodGenreStationEndpoint(genre));
            return await request.GetResponse();
        }
    }
}
