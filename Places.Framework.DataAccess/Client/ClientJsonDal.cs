using System;
using System.Linq;
using System.Threading.Tasks;
using Places.Framework.DataAccess.Endpoint;
using Places.Framework.DataAccess.Endpoint.Client;
using Places.Framework.Model;
using Places.Framework.Model.Client;

namespace Places.Framework.DataAccess.Client
{
    /// <summary>
    /// This is a JSON Data Access Layer, which will retrieve the Registration Info
    /// from the Places Web Service (JSON)
    /// </summary>
    public sealed class ClientJsonDal : IClientDal
    {
        #region IClientDal Methods

        /// <summary>
        /// This method will do an Async call to get the Registration info
        /// from the Places Endpoint 
        /// </summary>
        /// <param name="type">Type</param>
        /// <param name="model">Model</param>
        /// <param name="serialNumber">Serial Number</param>
        /// <param name="platform">Platform</param>
        /// <returns>Response Document of client response</returns>
        public async Task<ResponseDocument<ClientResponse>> Register(ClientType type, string model, string serialNumber, Platform platform)
        {
            // The endpoint constructor takes serial number before model, so the argument order
            // here differs from this method's own parameter list; swapping them silently sends
            // each value under the other's name.
            PlacesRequest<ClientResponse> request = new PlacesRequest<ClientResponse>(new RegistrationEndpoint(type, serialNumber, model, platform));
            // The endpoint is built fresh for each call because ToUri adds to its parameter
            // dictionary.
            return await request.GetResponse();
        }
        #endregion
    }
}
