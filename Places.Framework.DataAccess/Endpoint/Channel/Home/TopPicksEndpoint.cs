using Places.Framework.DataAccess.Endpoint;
using Places.Framework.Model;

namespace Places.Framework.DataAccess.Endpoint.Channel.Home
{
    /// <summary>
    /// Home channel top picks endpoint wrapper.
    /// </summary>
    internal class TopPicksEndpoint : PlacesEndpoint
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TopPicksEndpoint" /> class.
        /// </summary>
        public TopPicksEndpoint() : base(SecurityType.Public, "/places/tapas/home/channels/toppics")
        {
        }
    }
}
