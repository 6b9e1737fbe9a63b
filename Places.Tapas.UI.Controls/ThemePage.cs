/*
 * Page base class that keeps one DynamicTheme in the page's view model, creating it on first
 * access with the theme base path, and loads it for a place that is given directly or resolved
 * from a type.
 */
using Places.Framework.Model;
using System;
using Windows.UI.Xaml;
using Places.Tapas.UI.Model;
using Places.Tapas.UI.Common;
using Windows.UI.Xaml.Media.Animation;

namespace Places.Tapas.UI.Controls
{
    public class ThemePage : LayoutAwarePage
    {
        public DynamicTheme Theme
        {
            get
            {
                if (!DefaultViewModel.ContainsKey("Theme"))
                {
                    DefaultViewModel["Theme"] = new DynamicTheme { BaseUri = Consts.ThemePath };
                }
                return (DynamicTheme)DefaultViewModel["Theme"];
            }
        }

        protected void LoadTheme(Type type)
        {
            var place = PlacesThemeTypesConverter.GetPlaceByType(type);
            Theme.Load(place);
        }
        protected void Load(Place place)
        {
            Theme.Load(place);
        }
    }
}
