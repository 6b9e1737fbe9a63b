using Places.Framework.DataAccess.Endpoint;
using Places.Framework.Model;

namespace Places.Framework.DataAccess.Endpoint.Channel.Home
{
    /// <summary>
    /// Home channel software endpoint wrapper.
    /// </summary>
    public sealed class SoftwareEndpoint : PlacesEndpoint
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SoftwareEndpoint" /> class.
        /// </summary>
        public SoftwareEndpoint() : base(SecurityType.Public, "/places/tapas/home/channels/software")
        {
        }
    }
}
