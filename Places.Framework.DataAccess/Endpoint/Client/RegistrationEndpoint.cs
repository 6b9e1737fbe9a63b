using Ixrinor.Foundation.Core.Enumeration;
using Places.Framework.DataAccess.Endpoint;
using Places.Framework.Model;

namespace Places.Framework.DataAccess.Endpoint.Client
{
    /// <summary>
    /// Registration endpoint wrapper.
    /// </summary>
    public sealed class RegistrationEndpoint : PlacesEndpoint
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RegistrationEndpoint"/> class.
        /// </summary>
        public RegistrationEndpoint(ClientType type, string serialNumber, string model, Platform platform) : base(SecurityType.None, "/client/registration")
        {
            // Required params
            this.Parameters.Add("type", type.GetStringValue());
            // The serial number and model are required, and a null value makes ToUri throw.
            // Because SecurityType is None rather than Protected, this call goes over http.
            this.Parameters.Add("serialNumber", serialNumber);
            this.Parameters.Add("model", model);
            this.Parameters.Add("platform", platform.GetStringValue());
        }
    }
}
