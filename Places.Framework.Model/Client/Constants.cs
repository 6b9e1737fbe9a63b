/*
 * Gathers shared constant strings: URL templates, notification and host values, names of stored
 * settings, query parameter names and country-to-language tables. The only method, GetProxyUrl,
 * builds a proxy link from the target and from current Settings values for country and language.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Places.Framework.Model.Client
{
    public static class Constants
	{
        /// <summary>
        /// Composite-format templates. The privacy one takes one argument; the search one takes
        /// three, for store, locale and search text.
        /// </summary>
        public const string PrivacyPolicyUrl = "https://openid.vendor.example/privacy-policy/?siteLanguage={0}";
		public const string AupeoWebSearchUrl = "http://www.tvportal.example/music/?store={0}&locale={1}#search/{2}";
		public const string ItemMorePlaceHolder = "ewibfgi4gg34";

		public const string DevelopmentNotificationUrl = "http://localhost:9090/";
		public const string ProductionNotificationUrl = "http://notifications.pushservice.example/";
		public const string RawNotificationBackgroundTaskName = "NotificationBackgroundTask";
		/// <summary>
		/// Entry point is a namespace-qualified type name given as text, so renaming that type does
		/// not update it.
		/// </summary>
		public const string RawNotificationBackgroundTaskEntryPoint = "Places.Notifications.Automations.ClearTileAndBadgeTask";

		/// <summary>
		/// Keys for stored settings; changing a value changes the key under which data is read and
		/// written.
		/// </summary>
		public const string LanguageSettingsName = "Language";
		public const string CountrySettingsName = "Country";
		public const string ForcedCountrySettingsName = "ForcedCountry";
		public const string LocaleSettingsName = "Locale";
		public const string IsCountryForced = "CountryForced";
		public const string ForecastGeoLocation = "ForecastGeoLocation";
		public const string ContentLanguageSettingsName = "ContentLanguage";
		public const string NotificationSettingsName = "NotificationUrl";

		public const string ClientNotificationUrlName = "Url";

		public const string HostSettingsName = "Host";
		public const int DevelopmentHostPort = 80;
        public const string DevelopmentHostUrl = "devices.tvportal.example";

        public const string ProductionHostUrl = "devices.tvportal.example";

        /// <summary>
        /// Internal, so visible only within this assembly.
        /// </summary>
        internal const string ClientKey = "ClientKey";
		internal const string ClientSecret = "ClientSecret";

		public const string NetAccessErrorCode = "tvs.net.error";
		public const string ApplicationSid = "ApplicationSidGuid";
		public const string ForecastLastCityId = "ForecastLastCityId";
		public const string ForecastLastCityDesc = "ForecastLastCityDesc";

		public const string MetroBridgeHasBridge = "MetroBridgeHasBridge";
		public const string FirstTimeRun = "FirstTimeRun";

		public const string MetroBridgeDeviceModel = "MetroBridgeDeviceModel";
		public const string MetroBridgeDeviceSerial = "MetroBridgeDeviceSerial";
		public const string MetroBridgeDevicePartNumber = "MetroBridgeDevicePartNumber";

		public const string DetailProxiedUrl = "tvportal.example/promo/detailProxy.do";
		public const string AupeoSearchProxiedUrl = "tvportal.example/promo/searchProxy.do";
		public const string PromoUrlProxy = "tvportal.example/promo/urlProxy.do";

		/// <summary>
		/// Escapes target with Uri.EscapeDataString and adds store from Settings.Country. When
		/// localeUI is true, locale comes from Settings.ClientLanguage; otherwise it comes from
		/// Settings.Locale. A target of "a b" becomes "a%20b".
		/// </summary>
		public static string GetProxyUrl(string target, bool localeUI)
		{
			StringBuilder sb = new StringBuilder();
			// Writes the literal names "store" and "locale", not the parameter constants declared
			// below, so changing those constants does not affect this link.
			sb.Append(string.Format("http://{0}?target={1}&store={2}&locale={3}", PromoUrlProxy, System.Uri.EscapeDataString(target), Settings.Country, localeUI ? Settings.ClientLanguage : Settings.Locale));

			return sb.ToString();
		}

        /// <summary>
        /// Two pairs of query parameter names: the store/locale pair and the pair with the xplaces_
        /// prefix.
        /// </summary>
        public const string CountryNoForcedParam = "store";
		public const string LocaleNoForcedParam = "locale";
		public const string CountryForcedParam = "xplaces_country";
		public const string LocaleForcedParam = "xplaces_lang";

		/// <summary>
		/// Country code to language code array, 24 entries with one language each. It holds all 21
		/// entries of the supported table plus US, MX and BR. Keys are upper case, and a plain
		/// Dictionary lookup is case-sensitive.
		/// </summary>
		public static Dictionary<string, string[]> ForceableCountriesToLocales = new Dictionary<string, string[]>
		{
			{ "AT", new string[] { "de" } },
			{ "BE", new string[] { "fr" } },
			{ "CH", new string[] { "de" } },
			{ "CZ", new string[] { "cs" } },
			{ "DE", new string[] { "de" } },
			{ "DK", new string[] { "da" } },
			{ "GB", new string[] { "en" } },
			{ "ES", new string[] { "es" } },
			{ "FI", new string[] { "fi" } },
			{ "FR", new string[] { "fr" } },
			{ "HU", new string[] { "hu" } },
			{ "IE", new string[] { "en" } },
			{ "IT", new string[] { "it" } },
			{ "NL", new string[] { "nl" } },
			{ "NO", new string[] { "no" } },
			{ "PL", new string[] { "pl" } },
			{ "PT", new string[] { "pt" } },
			{ "RU", new string[] { "ru" } },
			{ "SK", new string[] { "sk" } },
			{ "SE", new string[] { "sv" } },
			{ "TR", new string[] { "tr" } },
			{ "US", new string[] { "en" } },
			{ "MX", new string[] { "es" } },
			{ "BR", new string[] { "pt" } },
		};
		
		/// <summary>
		/// Same mapping as the forceable table without US, MX and BR, so 21 countries.
		/// </summary>
		public static Dictionary<string, string[]> SupportedCountriesToLocales = new Dictionary<string, string[]>
		{
			{ "AT", new string[] { "de" } },
			{ "BE", new string[] { "fr" } },
			{ "CH", new string[] { "de" } },
			{ "CZ", new string[] { "cs" } },
			{ "DE", new string[] { "de" } },
			{ "DK", new string[] { "da" } },
			{ "GB", new string[] { "en" } },
			{ "ES", new string[] { "es" } },
			{ "FI", new string[] { "fi" } },
			{ "FR", new string[] { "fr" } },
			{ "HU", new string[] { "hu" } },
			{ "IE", new string[] { "en" } },
			{ "IT", new string[] { "it" } },
			{ "NL", new string[] { "nl" } },
			{ "NO", new string[] { "no" } },
			{ "PL", new string[] { "pl" } },
			{ "PT", new string[] { "pt" } },
			{ "RU", new string[] { "ru" } },
			{ "SK", new string[] { "sk" } },
			{ "SE", new string[] { "sv" } },
			{ "TR", new string[] { "tr" } }
		};

		/// <summary>
		/// Single country/language pair kept apart from both tables.
		/// </summary>
		public static KeyValuePair<string, string> CountryLocaleInternational = new KeyValuePair<string,string>("XW", "en");
	}
}
