using Places.Framework.DataAccess.Endpoint.Forecast;
using Places.Framework.Model;
using Places.Framework.Model.Forecast;
using System.Threading.Tasks;

namespace Places.Framework.DataAccess.Forecast
{
    /// <summary>
    /// This class provides data through the Geo Ref Forecast Endpoint
    /// </summary>
    public sealed class ForecastJsonDal : IForecastDal
    {
        /// <summary>
        /// Requests the forecast for the device's geolocation; no location argument is passed, so
        /// the endpoint alone decides where. The metric flag travels as a string, not a bool.
        /// </summary>
        public async Task<ResponseDocument<ForecastResponse>> GeoRefForecast(string language, string metric)
        {
            // Each call builds a new request object, so no request state is shared between calls.
            var request = new PlacesRequest<ForecastResponse>
                       (new GeoRefForecastEndpoint(language, metric));

            return await request.GetResponse();
        }

        /// <summary>
        /// Gets the Forecast Locations.
        /// </summary>
        /// <param name="query">Query to get only those locations</param>
        /// <returns>Gets the list of forecast locations.</returns>
        public async Task<ResponseDocument<ForecastLocationsResponse>> GetLocations(string query)
        {
            // The query is passed to the endpoint unchanged; this method does no trimming or
            // empty-string check.
            var request = new PlacesRequest<ForecastLocationsResponse>
                                   (new GetForecastLocationsEndpoint(query));

            return await request.GetResponse();
        }

        /// <summary>
        /// Gets the forecast for given location Id, language and unit.
        /// </summary>
        /// <param name="locationId">Place Id.</param>
        /// <param name="language">Language.</param>
        /// <param name="metric">Unit. True if metric, else false.</param>
        /// <returns></returns>
        public async Task<ResponseDocument<ForecastResponse>> GetForecastByLocation(string locationId, string language, string metric)
        {
            // Unlike GeoRefForecast, the place is named by locationId, which GetLocations can
            // supply. The result uses the same ForecastResponse type.
            var request = new PlacesRequest<ForecastResponse>
                       (new GetForecastByLocationEndpoint(locationId, language, metric));

            return await request.GetResponse();
        }
    }
}
