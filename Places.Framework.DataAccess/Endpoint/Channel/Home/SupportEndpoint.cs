using Places.Framework.DataAccess.Endpoint;
using Places.Framework.Model;

namespace Places.Framework.DataAccess.Endpoint.Channel.Home
{
    /// <summary>
    /// Home channel support endpoint wrapper.
    /// </summary>
    public sealed class SupportEndpoint : PlacesEndpoint
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SupportEndpoint" /> class.
        /// </summary>
        public SupportEndpoint() : base(SecurityType.Public, "/places/tapas/home/channels/support")
        {
        }
    }
}
