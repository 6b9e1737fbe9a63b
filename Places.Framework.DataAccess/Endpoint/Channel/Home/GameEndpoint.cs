using Places.Framework.DataAccess.Endpoint;
using Places.Framework.Model;

namespace Places.Framework.DataAccess.Endpoint.Channel.Home
{
    /// <summary>
    /// Home channel game endpoint wrapper.
    /// </summary>
    public sealed class GameEndpoint : PlacesEndpoint
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GameEndpoint" /> class.
        /// </summary>
        public GameEndpoint() : base(SecurityType.Public, "/places/tapas/home/channels/game")
        {
        }
    }
}
