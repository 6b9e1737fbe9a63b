using Places.Framework.DataAccess.Endpoint;
using Places.Framework.Model;

namespace Places.Framework.DataAccess.Endpoint.Client
{
    /// <summary>
    /// PresenceCountryForce endpoint wrapper.
    /// </summary>
    public sealed class PresenceCountryForceEndpoint : PlacesEndpoint
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PresenceCountryForceEndpoint"/> class.
        /// </summary>
        public PresenceCountryForceEndpoint(string country) : base(SecurityType.Protected, "/client/device/presenceCountry/force")
        {
            // Required params
            this.Parameters.Add("presenceCountry", country);
        }
    }
}
