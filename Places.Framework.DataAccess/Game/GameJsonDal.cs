using Places.Framework.DataAccess.Endpoint.Game;
using Places.Framework.Model;
using Places.Framework.Model.Game;
using System.Threading.Tasks;

namespace Places.Framework.DataAccess.Game
{
    /// <summary>
    /// This class gets new games
    /// </summary>
    public sealed class GameJsonDal : IGameDal
    {
        /// <summary>
        /// Gets the full list of new games; the other three methods differ only in which endpoint
        /// they use.
        /// </summary>
        public async Task<ResponseDocument<GamesResponse>> GetNew()
        {
            // The endpoint type alone chooses the game list, as no parameters are passed.
            var request = new PlacesRequest<GamesResponse>
                                 (new NewEndpoint());

            return await request.GetResponse();
        }

        /// <summary>
        /// Gets new games for casual player 
        /// </summary>
        /// <returns>Returns games for casual player</returns>
        public async Task<ResponseDocument<GamesResponse>> GetCasual()
        {
            // Each call sends a fresh request, and nothing here caches the result between calls.
            var request = new PlacesRequest<GamesResponse>
                                 (new CasualEndpoint());

            return await request.GetResponse();
        }

        /// <summary>
        /// Gets new games for family player 
        /// </summary>
        /// <returns>Returns games for family player</returns>
        public async Task<ResponseDocument<GamesResponse>> GetFamily()
        {
            var request = new PlacesRequest<GamesResponse>
                                 (new FamilyEndpoint());

            return await request.GetResponse();
        }

        /// <summary>
        /// Gets new games for enthusiast player 
        /// </summary>
        /// <returns>Returns games for enthusiast player</returns>
        public async Task<ResponseDocument<GamesResponse>> GetEnthusiast()
        {
            var request = new PlacesRequest<GamesResponse>
                                 (new EnthusiastEndpoint());

            return await request.GetResponse();
        }
    }
}
