using Places.Framework.DataAccess.Endpoint;
using Places.Framework.Model;

namespace Places.Framework.DataAccess.Endpoint.Channel.Home
{
    /// <summary>
    /// Home channel music endpoint wrapper.
    /// </summary>
    public sealed class MusicEndpoint : PlacesEndpoint
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MusicEndpoint" /> class.
        /// </summary>
        public MusicEndpoint() : base(SecurityType.Public, "/places/tapas/home/channels/music")
        {
        }
    }
}
