using Places.Framework.DataAccess.Endpoint;
using Places.Framework.Model;

namespace Places.Framework.DataAccess.Endpoint.Client
{
    /// <summary>
    /// PresenceCountryUpdate endpoint wrapper.
    /// </summary>
    public sealed class PresenceCountryUpdateEndpoint : PlacesEndpoint
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PresenceCountryUpdateEndpoint"/> class.
        /// </summary>
        public PresenceCountryUpdateEndpoint() : base(SecurityType.Protected, "/client/device/presenceCountry/update")
        {
        }
    }
}
