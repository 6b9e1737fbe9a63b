/*
 * Extension methods on Device that each create a new JSON data-access object per call and forward
 * to it, without reading the device instance itself. GetAvailableLanguages chains two calls: it
 * fetches the device to learn its country, then fetches the culture list and keeps the languages
 * whose country matches. It falls back to a default language when either call fails or nothing
 * matches, so callers always get at least one entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Places.Framework.DataAccess.Client;
using Places.Framework.DataAccess.Utils;
using Places.Framework.Model;
using Places.Framework.Model.Client;

namespace Places.Framework.BusinessLogic.Client
{
    public static class DeviceExtension
    {
        /// <summary>
        /// Fallback language returned when no culture matches the device's country.
        /// </summary>
        private const string DefaultLanguage = "en";

        public static async Task<ResponseDocument<DeviceResponse>> Get(this Device device)
        {
            IDeviceDal deviceDal = new DeviceJsonDal();
            return await deviceDal.Get();
        }

        public static async Task<ResponseDocument<DeviceResponse>> UpdateCountry(this Device device)
        {
            IDeviceDal deviceDal = new DeviceJsonDal();
            return await deviceDal.UpdateCountry();
        }

        public static async Task<ResponseDocument<DeviceResponse>> ForceCountry(this Device device, string country)
        {
            IDeviceDal deviceDal = new DeviceJsonDal();
            return await deviceDal.ForceCountry(country);
        }

        public static async Task<List<string>> GetAvailableLanguages(this Device device)
        {
            List<string> availableLanguages = new List<string>();

            IDeviceDal deviceDal = new DeviceJsonDal();
            ResponseDocument<DeviceResponse> deviceDocument = await deviceDal.Get();

            // Both an Ok status and a non-null device are needed before the country can be read;
            // otherwise the list stays empty and the default applies.
            if (ResponseStatusType.Ok.Equals(deviceDocument.Response.Status) && deviceDocument.Response.Device != null)
            {
                string deviceCountry = deviceDocument.Response.Device.Country;

                IUtilsDal utilsDal = new UtilsJsonDal();
                ResponseDocument<CulturesResponse> culturesDocument = await utilsDal.GetCultures("tapas");

                // An empty country would match no culture, so it is treated like a failed lookup.
                if (!string.IsNullOrEmpty(deviceCountry) 
                    && ResponseStatusType.Ok.Equals(culturesDocument.Response.Status) 
                    && culturesDocument.Response.Cultures != null 
                    && culturesDocument.Response.Cultures.Cultures != null)
                {
                    // For example, country "ES" with cultures (ES, es), (ES, ca) and (FR, fr)
                    // gives ["es", "ca"]; the match is case-sensitive and duplicate languages are
                    // kept.
                    availableLanguages = culturesDocument.Response.Cultures.Cultures
                                                .Where(deviceCulture => deviceCountry.Equals(deviceCulture.Country))
                                                .Select(deviceCulture => deviceCulture.Language)
                                                .ToList();
                }
            }

            // Reached with an empty list both on a failed call and on no match, so both cases
            // yield just the default.
            if (availableLanguages.Count == 0)
            {
                availableLanguages.Add(DefaultLanguage);
            }

            return availableLanguages;
        }

        public static async Task<ResponseDocument<PlacesResponse>> GetAvailableProvidersPerPlace(this Device device)
        {
            IUtilsDal utilsDal = new UtilsJsonDal();
            return await utilsDal.GetAvailableProviders();
        }
    }
}
