using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using Places.Framework.Model.Forecast;
using Places.Framework.Model;
using Places.Framework.Model.Client;
using Places.Framework.DataAccess.Forecast;

namespace Places.Framework.BusinessLogic.Forecast
{
    /// <summary>
    /// Class that handles the Forecast weather related calls
    /// </summary>
    public sealed class ForecastHelper
    {
        /// <summary>
        /// The cached forecast and the settings it was fetched with are static, so every
        /// ForecastHelper instance shares one cache.
        /// </summary>
        private static ForecastResponse Forecast;
        private static DateTime ExpirationDate;
        public static string BaseForecastImagePath = "/Assets/Images/Forecast/";
        private static string LastCityId = "";
        private static string LastClientLang = "";

        /// <summary>
        /// Gets the current weather forecast.
        /// </summary>
        /// <param name="erasecache"></param>
        /// <returns><see cref="ForecastResponse"/></returns>
        public async Task<ResponseDocument<ForecastResponse>> GetForecastResponse(bool erasecache)
        {
            ResponseDocument<ForecastResponse> response = new ResponseDocument<ForecastResponse>();
            // Refetch when asked, when nothing is cached, after expiry, or when the language
            // changed; a changed city only counts when geolocation is off.
            bool keysChanged = !LastClientLang.Equals(Settings.ClientLanguage) || (!Settings.ForecastGeoLocation && !Equals(LastCityId, Settings.ForecastLastCityId));
            if (erasecache || Forecast == null || ExpirationDate.CompareTo(DateTime.Now) < 0 || keysChanged)
            {
                // The keys are updated before the fetch; a new city or language drops the old
                // forecast, so a failed fetch for it returns null and the next call fetches again.
                if (keysChanged)
                    Forecast = null;
                LastCityId = Settings.ForecastLastCityId;
                LastClientLang = Settings.ClientLanguage;

                IForecastDal dal = new ForecastJsonDal();
                ResponseDocument<ForecastResponse> responseDocument;
                if (Settings.ForecastGeoLocation)
                    responseDocument = await dal.GeoRefForecast(Settings.ClientLanguage, "metric");
                else
                    responseDocument = await dal.GetForecastByLocation(LastCityId, Settings.ClientLanguage, "metric");

                // Only a successful response replaces the cache and restarts the five minute
                // window, so failures return the previous forecast of the same city and language,
                // or null if there is none.
                if (responseDocument.Response.Status == ResponseStatusType.Ok)
                {
                    Forecast = responseDocument.Response;
                    // 300 seconds gives a five minute lifetime, e.g. a fetch at 10:00:00 is reused
                    // until 10:05:00.
                    ExpirationDate = DateTime.Now.AddSeconds(300);
                }
            }
            response.Response = Forecast;
            return response;
        }

        /// <summary>
        /// Gets the city of countries matching the the search parameter.
        /// </summary>
        /// <param name="location">The full city name.</param>
        /// <returns>List of cities matchin the location</returns>
        public async Task<List<ForecastLocation>> GetLocations(string location)
        {
            IForecastDal dal = new ForecastJsonDal();
            ResponseDocument<ForecastLocationsResponse> responseDocument = await dal.GetLocations(location);

            // Any status other than OK yields an empty list instead of null.
            if (responseDocument.Response.Status == ResponseStatusType.Ok)
                return responseDocument.Response.LocationList.Location;
            return new List<ForecastLocation>();
        }
    }
}
