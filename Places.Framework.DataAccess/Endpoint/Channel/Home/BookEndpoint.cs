using Places.Framework.DataAccess.Endpoint;
using Places.Framework.Model;

namespace Places.Framework.DataAccess.Endpoint.Channel.Home
{
    /// <summary>
    /// Home channel book endpoint wrapper.
    /// </summary>
    public sealed class BookEndpoint : PlacesEndpoint
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BookEndpoint" /> class.
        /// </summary>
        public BookEndpoint() : base(SecurityType.Public, "/places/tapas/home/channels/book")
        {
        }
    }
}
