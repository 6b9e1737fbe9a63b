using System;
using System.Threading.Tasks;
using Places.Framework.DataAccess.Endpoint;
using Places.Framework.DataAccess.Endpoint.Client;
using Places.Framework.Model;
using Places.Framework.Model.Client;

namespace Places.Framework.DataAccess.Client
{
    /// <summary>
    /// JSON Data Access Layer for the device information.
    /// </summary>
    public sealed class DeviceJsonDal : IDeviceDal
    {
        #region IDeviceDal Members

        /// <summary>
        /// Gets the device information asynchronously.
        /// </summary>
        /// <returns>Response</returns>
        public async Task<ResponseDocument<DeviceResponse>> Get()
        {
            // A new endpoint per request keeps query parameters from piling up across calls, since
            // ToUri mutates the endpoint's parameters.
            PlacesRequest<DeviceResponse> request = new PlacesRequest<DeviceResponse>(new DeviceInfoEndpoint());
            return await request.GetResponse();
        }

        /// <summary>
        /// Updates the country.
        /// </summary>
        /// <returns>Device Response</returns>
        public async Task<ResponseDocument<DeviceResponse>> UpdateCountry()
        {
            // This endpoint is Protected, so ToUri sends it over HTTPS; it carries no parameters
            // of its own.
            PlacesRequest<DeviceResponse> request = new PlacesRequest<DeviceResponse>(new PresenceCountryUpdateEndpoint());
            return await request.GetResponse();
        }

        /// <summary>
        /// Forces the country.
        /// </summary>
        /// <param name="country">The country.</param>
        /// <returns>Device Response</returns>
        public async Task<ResponseDocument<DeviceResponse>> ForceCountry(string country)
        {
            // The country string goes through unchecked; ToUri escapes it, but a null value would
            // fail when escaped.
            PlacesRequest<DeviceResponse> request = new PlacesRequest<DeviceResponse>(new PresenceCountryForceEndpoint(country));
            return await request.GetResponse();
        }
        #endregion
    }
}
