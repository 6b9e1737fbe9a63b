using Places.Framework.DataAccess.Endpoint;
using Places.Framework.Model;

namespace Places.Framework.DataAccess.Endpoint.Client
{
    /// <summary>
    /// DeviceInfo endpoint wrapper.
    /// </summary>
    public sealed class DeviceInfoEndpoint : PlacesEndpoint
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceInfoEndpoint"/> class.
        /// </summary>
        public DeviceInfoEndpoint() : base(SecurityType.Public, "/client/device")
        {
        }
    }
}
