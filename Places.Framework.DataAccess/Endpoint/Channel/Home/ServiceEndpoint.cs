using Places.Framework.DataAccess.Endpoint;
using Places.Framework.Model;

namespace Places.Framework.DataAccess.Endpoint.Channel.Home
{
    /// <summary>
    /// Home channel service endpoint wrapper.
    /// </summary>
    public sealed class ServiceEndpoint : PlacesEndpoint
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ServiceEndpoint" /> class.
        /// </summary>
        public ServiceEndpoint() : base(SecurityType.Public, "/places/tapas/home/channels/service")
        {
        }
    }
}
