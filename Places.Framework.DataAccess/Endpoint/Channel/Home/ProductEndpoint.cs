using Places.Framework.DataAccess.Endpoint;
using Places.Framework.Model;

namespace Places.Framework.DataAccess.Endpoint.Channel.Home
{
    /// <summary>
    /// Home channel product endpoint wrapper.
    /// </summary>
    public sealed class ProductEndpoint : PlacesEndpoint
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ProductEndpoint" /> class.
        /// </summary>
        public ProductEndpoint() : base(SecurityType.Public, "/places/tapas/home/channels/product")
        {
        }
    }
}
