/*
 * Declares weather calls. GetLocations returns a ForecastLocationsResponse for a query, while both
 * forecast calls take language and metric strings and return a ForecastResponse.
 */
namespace Places.Framework.DataAccess.Forecast
{
    using System.Threading.Tasks;
    using Places.Framework.Model;
    using Places.Framework.Model.Forecast;

    public interface IForecastDal
    {
        /// <summary>
        /// Takes no location argument, unlike GetForecastByLocation.
        /// </summary>
        Task<ResponseDocument<ForecastResponse>> GeoRefForecast(string language, string metric);
        Task<ResponseDocument<ForecastLocationsResponse>> GetLocations(string query);
        Task<ResponseDocument<ForecastResponse>> GetForecastByLocation(string locationId, string language, string metric);
    }
}
