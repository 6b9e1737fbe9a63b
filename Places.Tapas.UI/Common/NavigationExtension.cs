using System;
using System.Collections.Generic;
using Windows.UI.Xaml.Controls;

namespace Places.Tapas.UI.Common
{
    /// <summary>
    /// The app's links, tapas://[page]/?[key]=[value]&amp;..., name a page of Places.Tapas.UI.Pages
    /// and its parameters.
    /// </summary>
    public static class NavigationExtension
    {
        /// <summary>
        /// Opens the linked page; it receives its parameters, unescaped, as an IDictionary of
        /// strings.
        /// </summary>
        public static bool Navigate(this Frame frame, string link)
        {
            // "tapas://SearchPage/?search=x" splits into "tapas", "SearchPage" and "search=x".
            string[] parts = link.Split(new[] { "://", "/?" }, StringSplitOptions.None);
            var parameters = new Dictionary<string, string>();
            foreach (var pair in parts[2].Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] keyValue = pair.Split('=');
                parameters[keyValue[0]] = keyValue.Length > 1 ? Uri.UnescapeDataString(keyValue[1]) : string.Empty;
            }
            return frame.Navigate(Type.GetType("Places.Tapas.UI.Pages." + parts[1]), parameters);
        }

        public static string Escape(string value)
        {
            return Uri.EscapeDataString(value);
        }
    }
}
