using System.Collections.Generic;
using System.Linq;
using Places.Framework.Model.Client;

namespace Places.Tapas.UI.Common
{
    public static class Consts
    {
        /// <summary>
        /// Folder of the place theme dictionaries in the app; DynamicTheme appends the place name
        /// and ".xaml".
        /// </summary>
        public const string ThemePath = "ms-appx:///Themes/Places/";

        /// <summary>
        /// The languages offered for the UI: the content languages of the countries that can be
        /// forced, each named by a "Language_" resource.
        /// </summary>
        public static readonly List<string> LocaleForceToCountryValueAdv = Constants.ForceableCountriesToLocales.Values.SelectMany(o => o).Distinct().ToList();
    }
}
