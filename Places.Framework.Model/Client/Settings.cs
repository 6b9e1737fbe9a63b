/*
 * Persists client preferences and identity values in the app's local settings, with one static
 * property per fixed key. There is no in-memory cache, so every get and set goes straight to
 * ApplicationData.Current.LocalSettings.Values. Most string getters return an empty string for a
 * missing key, and most string setters ignore null or empty input, so those values can be changed
 * but not cleared. Booleans are stored as the text of Boolean.ToString and read back with
 * Boolean.Parse. Host, ApplicationSid and FirstTimeRun write a value on their first read, and
 * IsCountryForced decides which parameter names CountryParam and LocaleParam return.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Json;
using System.Text;
using Windows.ApplicationModel.Resources.Core;
using Windows.Globalization;
using Windows.Foundation.Collections;
using Windows.Storage;

namespace Places.Framework.Model.Client
{
	public static class Settings
	{
		#region Dynamic properties

		/// <summary>
		/// Saved under the key "NotificationUrl", which is separate from the JSON that
		/// NotificationData keeps under "Url".
		/// </summary>
		public static String NotificationUrl
		{
			get
			{
				if (ApplicationData.Current.LocalSettings.Values["NotificationUrl"] != null)
				{
					// The as-cast yields null, not an empty string, if the stored object is of
					// some other type; the same holds for every as-cast string getter below.
					return ApplicationData.Current.LocalSettings.Values["NotificationUrl"] as String;
				}
				else
				{
					return String.Empty;
				}
			}
			set
			{
				// Null or empty input is dropped silently, so this setter cannot clear a saved
				// URL.
				if (!String.IsNullOrEmpty(value))
				{
					ApplicationData.Current.LocalSettings.Values["NotificationUrl"] = value;
				}
			}
		}

		/// <summary>
		/// Stored under the key "Language", not "ClientLanguage".
		/// </summary>
		public static String ClientLanguage
		{
			get
			{
				if (ApplicationData.Current.LocalSettings.Values["Language"] != null)
				{
					return ApplicationData.Current.LocalSettings.Values["Language"] as String;
				}
				else
				{
					return String.Empty;
				}
			}
			// Null or empty input changes neither the language override nor the saved value.
			set
			{
				if (!String.IsNullOrEmpty(value))
				{
					System.Globalization.CultureInfo ci = System.Globalization.CultureInfo.InvariantCulture;
					ResourceContext newResourceContext = new ResourceContext();
					newResourceContext.Languages = new List<string> { ci.TwoLetterISOLanguageName };
					ResourceMap resourceMap = ResourceManager.Current.MainResourceMap.GetSubtree(@"Resources");
					_ = resourceMap.GetValue("UserPreference", newResourceContext).ValueAsString;
					ResourceMap alternativeResourceMap = ResourceManager.Current.MainResourceMap.GetSubtree(@"Resources");
					_ = alternativeResourceMap.GetValue("UserPreference").ValueAsString;

					// Override app language, please notice that
					// this is not suggested methode to change app
					// language in Windows 8 store build
					ApplicationLanguages.PrimaryLanguageOverride = value;

					// Save setting value
					ApplicationData.Current.LocalSettings.Values["Language"] = value;
				}
			}
		}

		/// <summary>
		/// Stored as "True" or "False" text. Other text makes Boolean.Parse throw, and so does a
		/// stored non-string value, because the as-cast turns it into null.
		/// </summary>
		public static Boolean IsCountryForced
		{
			get
			{
				if (ApplicationData.Current.LocalSettings.Values["CountryForced"] != null)
				{
					String forced = ApplicationData.Current.LocalSettings.Values["CountryForced"] as String;
					return Boolean.Parse(forced);
				}
				else
				{
					// Defaults to false when the key was never written.
					return false;
				}
			}
			set
			{
				// Save setting value
				ApplicationData.Current.LocalSettings.Values["CountryForced"] = value.ToString();
			}
		}

		public static String Country
		{
			get
			{
				if (ApplicationData.Current.LocalSettings.Values["Country"] != null)
				{
					return ApplicationData.Current.LocalSettings.Values["Country"] as String;
				}
				else
				{
					return String.Empty;
				}
			}
			set
			{
				if (!String.IsNullOrEmpty(value))
				{
					// Save setting value
					ApplicationData.Current.LocalSettings.Values["Country"] = value;
				}
			}
		}

		/// <summary>
		/// Kept under its own key, so setting a forced country leaves the stored Country untouched.
		/// </summary>
		public static String ForcedCountry
		{
			get
			{
				if (ApplicationData.Current.LocalSettings.Values["ForcedCountry"] != null)
				{
					return ApplicationData.Current.LocalSettings.Values["ForcedCountry"] as String;
				}
				else
				{
					return String.Empty;
				}
			}
			set
			{
				if (!String.IsNullOrEmpty(value))
				{
					ApplicationData.Current.LocalSettings.Values["ForcedCountry"] = value;
				}
			}
		}

		public static String Locale
		{
			get
			{
				if (ApplicationData.Current.LocalSettings.Values["Locale"] != null)
				{
					return ApplicationData.Current.LocalSettings.Values["Locale"] as String;
				}
				else
				{
					return String.Empty;
				}
			}
			set
			{
				if (!String.IsNullOrEmpty(value))
				{
					// Save setting value
					ApplicationData.Current.LocalSettings.Values["Locale"] = value;
				}
			}
		}

		/// <summary>
		/// Picks the country parameter name from IsCountryForced: "store" when not forced,
		/// "xplaces_country" when forced. The empty private setter makes the property read-only in
		/// effect.
		/// </summary>
		public static String CountryParam
		{
			get
			{
				if (!Settings.IsCountryForced) return "store";
				else return "xplaces_country";
			}
			private set { }
		}

		/// <summary>
		/// Same switch for the locale name: after IsCountryForced = true this returns
		/// "xplaces_lang", otherwise "locale".
		/// </summary>
		public static String LocaleParam
		{
			get
			{
				if (!Settings.IsCountryForced) return "locale";
				else return "xplaces_lang";
			}
			private set { }
		}

		public static String ContentLanguage
		{
			get
			{
				if (ApplicationData.Current.LocalSettings.Values["ContentLanguage"] != null)
				{
					return ApplicationData.Current.LocalSettings.Values["ContentLanguage"] as String;
				}
				else
				{
					return String.Empty;
				}
			}
			set
			{
				if (!String.IsNullOrEmpty(value))
				{
					ApplicationData.Current.LocalSettings.Values["ContentLanguage"] = value;
				}
			}
		}

		/// <summary>
		/// The getter never returns empty. On a first read it saves the built-in host through the
		/// setter, so later reads, and any other reader of the "Host" key, find it stored.
		/// </summary>
		public static String Host
		{
			get
			{
				if (ApplicationData.Current.LocalSettings.Values["Host"] != null)
				{
					return ApplicationData.Current.LocalSettings.Values["Host"] as String;
				}
				else
				{
					String ret = "devices.appbackend.example";
					Host = ret;
					return ret;
				}
			}
			set
			{
				if (!String.IsNullOrEmpty(value))
				{
					ApplicationData.Current.LocalSettings.Values["Host"] = value;
				}
			}
		}

		/// <summary>
		/// Kept as JSON text under the key "Url"; the getter returns null when nothing has been
		/// stored.
		/// </summary>
		public static UrlData NotificationData
		{
			get
			{
				IPropertySet settings = ApplicationData.Current.LocalSettings.Values;
				// This is a direct cast, unlike the as-casts elsewhere, so a stored non-string
				// value throws InvalidCastException here.
				String serialized = (String)settings["Url"];

				if (serialized != null)
				{
					// Encoding.Unicode turns the string into UTF-16 bytes, which
					// DataContractJsonSerializer accepts when reading.
					using (MemoryStream ms = new MemoryStream(Encoding.Unicode.GetBytes(serialized)))
					{
						DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(UrlData));
						return (UrlData)ser.ReadObject(ms);
					}
				}
				return null;
			}
			set
			{
				using (MemoryStream ms = new MemoryStream())
				{
					DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(UrlData));
					ser.WriteObject(ms, value);

					// Rewinding is required because WriteObject leaves the position at the end;
					// without it, ReadToEnd would return an empty string and that would be saved.
					ms.Position = 0;
					using (StreamReader sr = new StreamReader(ms))
					{
						ApplicationData.Current.LocalSettings.Values["Url"] = sr.ReadToEnd();
					}
				}
			}
		}

		/// <summary>
		/// The Key and Secret setters store any value, null or empty included, so unlike the URL
		/// and country setters they can blank out a saved value.
		/// </summary>
		public static String Key
		{
			get
			{
				if (ApplicationData.Current.LocalSettings.Values["ClientKey"] != null)
				{
					return ApplicationData.Current.LocalSettings.Values["ClientKey"] as String;
				}
				else
				{
					return String.Empty;
				}
			}
			set
			{
				ApplicationData.Current.LocalSettings.Values["ClientKey"] = value;
			}
		}

		public static String Secret
		{
			get
			{
				if (ApplicationData.Current.LocalSettings.Values["ClientSecret"] != null)
				{
					return ApplicationData.Current.LocalSettings.Values["ClientSecret"] as String;
				}
				else
				{
					return String.Empty;
				}
			}
			set
			{
				ApplicationData.Current.LocalSettings.Values["ClientSecret"] = value;
			}
		}

		/// <summary>
		/// The first read creates a random GUID string and saves it, so later reads return the same
		/// identifier until the setter replaces it.
		/// </summary>
		public static String ApplicationSid
		{
			get
			{
				if (ApplicationData.Current.LocalSettings.Values["ApplicationSidGuid"] != null)
				{
					return ApplicationData.Current.LocalSettings.Values["ApplicationSidGuid"] as String;
				}
				else
				{
					String ret = Guid.NewGuid().ToString();
					ApplicationData.Current.LocalSettings.Values["ApplicationSidGuid"] = ret;
					return ret;
				}
			}
			set
			{
				ApplicationData.Current.LocalSettings.Values["ApplicationSidGuid"] = value;
			}
		}

		/// <summary>
		/// Defaults to true when unset, the opposite of IsCountryForced; storage and parsing work
		/// the same way.
		/// </summary>
		public static Boolean ForecastGeoLocation
		{
			get
			{
				if (ApplicationData.Current.LocalSettings.Values["ForecastGeoLocation"] != null)
				{
					String forced = ApplicationData.Current.LocalSettings.Values["ForecastGeoLocation"] as String;
					return Boolean.Parse(forced);
				}
				else
				{
					return true;
				}
			}
			set
			{
				// Save setting value
				ApplicationData.Current.LocalSettings.Values["ForecastGeoLocation"] = value.ToString();
			}
		}

		/// <summary>
		/// Returns null, not empty, when no city has been saved, so callers must check for null.
		/// </summary>
		public static String ForecastLastCityId
		{
			get
			{
				if (ApplicationData.Current.LocalSettings.Values["ForecastLastCityId"] != null)
				{
					return ApplicationData.Current.LocalSettings.Values["ForecastLastCityId"] as String;
				}
				else
				{
					return null;
				}
			}
			set
			{
				ApplicationData.Current.LocalSettings.Values["ForecastLastCityId"] = value;
			}
		}

		public static String ForecastLastCityDesc
		{
			get
			{
				if (ApplicationData.Current.LocalSettings.Values["ForecastLastCityDesc"] != null)
				{
					return ApplicationData.Current.LocalSettings.Values["ForecastLastCityDesc"] as String;
				}
				else
				{
					return String.Empty;
				}
			}
			set
			{
				ApplicationData.Current.LocalSettings.Values["ForecastLastCityDesc"] = value;
			}
		}

		/// <summary>
		/// Reading consumes the flag: the first read stores "False" and returns true. On a fresh
		/// install it therefore reads true once and false every time after. The private setter does
		/// nothing.
		/// </summary>
		public static Boolean FirstTimeRun
		{
			get
			{
				if (ApplicationData.Current.LocalSettings.Values["FirstTimeRun"] != null)
				{
					return Boolean.Parse(ApplicationData.Current.LocalSettings.Values["FirstTimeRun"] as String);
				}
				else
				{
					ApplicationData.Current.LocalSettings.Values["FirstTimeRun"] = false.ToString();
					return true;
				}
			}
			private set { }
		}

		public static Boolean HasBridge
		{
			get
			{
				// The && short-circuits, so a missing key gives false without calling
				// Boolean.Parse.
				return ApplicationData.Current.LocalSettings.Values["MetroBridgeHasBridge"] != null && Boolean.Parse(ApplicationData.Current.LocalSettings.Values["MetroBridgeHasBridge"] as String);
			}
			set
			{
				ApplicationData.Current.LocalSettings.Values["MetroBridgeHasBridge"] = value.ToString();
			}
		}

		/// <summary>
		/// DeviceModel, DeviceSerial and DevicePartNumber share one pattern: keys prefixed
		/// "MetroBridge", an empty string when unset, and setters that ignore null or empty input.
		/// </summary>
		public static String DeviceModel
		{
			get
			{
				if (ApplicationData.Current.LocalSettings.Values["MetroBridgeDeviceModel"] != null)
				{
					return ApplicationData.Current.LocalSettings.Values["MetroBridgeDeviceModel"] as String;
				}
				else
				{
					return String.Empty;
				}
			}
			set
			{
				if (!String.IsNullOrEmpty(value))
				{
					ApplicationData.Current.LocalSettings.Values["MetroBridgeDeviceModel"] = value;
				}
			}
		}

		public static String DeviceSerial
		{
			get
			{
				if (ApplicationData.Current.LocalSettings.Values["MetroBridgeDeviceSerial"] != null)
				{
					return ApplicationData.Current.LocalSettings.Values["MetroBridgeDeviceSerial"] as String;
				}
				else
				{
					return String.Empty;
				}
			}
			set
			{
				if (!String.IsNullOrEmpty(value))
				{
					ApplicationData.Current.LocalSettings.Values["MetroBridgeDeviceSerial"] = value;
				}
			}
		}

		public static String DevicePartNumber
		{
			get
			{
				if (ApplicationData.Current.LocalSettings.Values["MetroBridgeDevicePartNumber"] != null)
				{
					return ApplicationData.Current.LocalSettings.Values["MetroBridgeDevicePartNumber"] as String;
				}
				else
				{
					return String.Empty;
				}
			}
			set
			{
				if (!String.IsNullOrEmpty(value))
				{
					ApplicationData.Current.LocalSettings.Values["MetroBridgeDevicePartNumber"] = value;
				}
			}
		}
		#endregion

	}
}
