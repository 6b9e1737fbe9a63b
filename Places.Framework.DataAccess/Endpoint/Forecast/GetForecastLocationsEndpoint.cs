using Places.Framework.DataAccess.Endpoint;
using Places.Framework.Model;

namespace Places.Framework.DataAccess.Endpoint.Forecast
{
    /// <summary>
    /// GetForecastLocations endpoint wrapper.
    /// </summary>
    public sealed class GetForecastLocationsEndpoint : PlacesEndpoint
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GetForecastLocationsEndpoint"/> class.
        /// </summary>
        public GetForecastLocationsEndpoint(string query) : base(SecurityType.Public, "/places/forecast/locations")
        {
            // Required params
            this.Parameters.Add("location", query);
        }
    }
}
