using System.Collections.Generic;
using Places.Framework.Model.Client;
using Windows.ApplicationModel.Resources.Core;
using Windows.System.UserProfile;

namespace Places.Tapas.UI.Common
{
    public static class CultureUtil
    {
        /// <summary>
        /// The string resource in the language chosen in the preferences, or in the first language
        /// of the OS when none is chosen.
        /// </summary>
        public static string GetStringResourceOSFallBack(string key)
        {
            var context = new ResourceContext();
            context.Languages = new List<string> { string.IsNullOrEmpty(Settings.ClientLanguage) ? GlobalizationPreferences.Languages[0] : Settings.ClientLanguage };
            return ResourceManager.Current.MainResourceMap.GetSubtree("Resources").GetValue(key, context).ValueAsString;
        }
    }
}
