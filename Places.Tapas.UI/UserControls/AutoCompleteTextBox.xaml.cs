/*
 * A location picker for forecasts: a text box that looks up matching places once three characters
 * are typed and lists them as suggestions, plus a toggle that switches between device geolocation
 * and a manually chosen city. On load the toggle is set from Settings and the box is filled
 * through LoadText before any handler is attached; unload detaches the same four handlers. Picking
 * a suggestion stores its city id and full name in Settings, and LoadText reads that name back
 * when the toggle is off. Code that writes the box's text itself detaches TextChanged around the
 * write, so its own change does not start a new search.
 */
using Places.Framework.BusinessLogic.Forecast;
using Places.Framework.Model;
using Places.Framework.Model.Client;
using Places.Framework.Model.Forecast;
using System;
using System.Collections.Generic;
using System.Linq;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Media;

namespace Places.Tapas.UI.UserControls
{
    public sealed partial class AutoCompleteTextBox : UserControl
    {
        /// <summary>
        /// Rebuilt from each GetLocations result that is not null; it also serves as the
        /// ItemsSource of the suggestion list.
        /// </summary>
        List<SuggestionItem> Suggestions;

        public AutoCompleteTextBox()
        {
            this.InitializeComponent();

            this.Loaded += AutoCompleteTextBox_Loaded;
            this.Unloaded += AutoCompleteTextBox_Unloaded;
        }

        void AutoCompleteTextBox_Unloaded(object sender, RoutedEventArgs e)
        {
            this.txtAuto.TextChanged -= txtAuto_TextChanged;
            this.LocationSuggestions.SelectionChanged -= LocationSuggestions_SelectionChanged;
            this.txtAuto.GotFocus -= txtAuto_GotFocus;
            this.ToggleForecastLocation.Toggled -= ToggleForecastLocation_Toggled;
        }

        private void AutoCompleteTextBox_Loaded(object sender, RoutedEventArgs e)
        {
            // IsOn is assigned before Toggled is subscribed, so this initial value does not run
            // ToggleForecastLocation_Toggled or write Settings back.
            this.ToggleForecastLocation.IsOn = Settings.ForecastGeoLocation;
            LoadText();
            this.txtAuto.TextChanged += txtAuto_TextChanged;
            this.LocationSuggestions.SelectionChanged += LocationSuggestions_SelectionChanged;
            this.txtAuto.GotFocus += txtAuto_GotFocus;
            this.ToggleForecastLocation.Toggled += ToggleForecastLocation_Toggled;
        }

        /// <summary>
        /// With the toggle on, the box shows the full name of the forecast's location, or stays
        /// empty if the response is null. With it off, the box shows the stored city description,
        /// and a forecast is requested only when a city id is stored; that result is not used here.
        /// </summary>
        private async void LoadText(bool erasecache = false)
        {
            string currentLocation = string.Empty;
            if (ToggleForecastLocation.IsOn)
            {
                ForecastHelper helper = new ForecastHelper();
                ResponseDocument<ForecastResponse> forecastResponse = await helper.GetForecastResponse(erasecache);
                if (forecastResponse.Response != null)
                {
                    SuggestionItem item = new SuggestionItem() { Location = forecastResponse.Response.Forecast.Location };

                    currentLocation = item.FullNameSuggestion;
                }
            }
            else
            {
                currentLocation = Settings.ForecastLastCityDesc;
                if (!String.IsNullOrEmpty(Settings.ForecastLastCityId))
                {
                    ForecastHelper helper = new ForecastHelper();
                    await helper.GetForecastResponse(erasecache);
                }
            }


            // Geolocation mode locks the box, so typing and suggestions are only possible for a
            // manually chosen city.
            txtAuto.IsEnabled = !ToggleForecastLocation.IsOn;
            this.txtAuto.Text = currentLocation;
        }

        void ToggleForecastLocation_Toggled(object sender, RoutedEventArgs e)
        {
            this.txtAuto.TextChanged -= txtAuto_TextChanged;
            Settings.ForecastGeoLocation = this.ToggleForecastLocation.IsOn;

            // Passes erasecache as true to GetForecastResponse whenever the location source
            // changes.
            LoadText(true);
            this.LocationSuggestions.Visibility = Windows.UI.Xaml.Visibility.Collapsed;
            this.txtAuto.TextChanged += txtAuto_TextChanged;
        }

        private void txtAuto_GotFocus(object sender, RoutedEventArgs e)
        {
            // The resulting empty text is shorter than three characters, so TextChanged collapses
            // any open suggestion list.
            this.txtAuto.Text = String.Empty;
        }

        void LocationSuggestions_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Selection events fired before any search has set ItemsSource are ignored.
            if (this.LocationSuggestions.ItemsSource != null)
            {
                this.LocationSuggestions.Visibility = Windows.UI.Xaml.Visibility.Collapsed;
                this.txtAuto.TextChanged -= txtAuto_TextChanged;
                // The index is -1 when a new ItemsSource clears the selection; the list is then
                // hidden without touching Settings.
                if (this.LocationSuggestions.SelectedIndex != -1)
                {
                    var item = (UserControls.SuggestionItem)this.LocationSuggestions.SelectedItem;
                    this.txtAuto.Text = item.FullNameSuggestion;
                    Settings.ForecastLastCityId = item.Location.CityId;
                    Settings.ForecastLastCityDesc = item.FullNameSuggestion;

                }
                this.txtAuto.TextChanged += txtAuto_TextChanged;
            }
        }

        private async void txtAuto_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Text written while the box has no focus, such as the location LoadText writes after
            // its await, is not typing.
            if (txtAuto.FocusState == FocusState.Unfocused)
                return;

            // For example, "Par" starts a lookup while "Pa" hides the list; a null result leaves
            // the previous suggestions unchanged.
            if (txtAuto.Text.Length >= 3)
            {
                ForecastHelper helper = new ForecastHelper();

                List<ForecastLocation> items = await helper.GetLocations(this.txtAuto.Text);

                if (items != null)
                {
                    this.Suggestions = items.Select(o => new UserControls.SuggestionItem() { Location = o }).ToList();
                    this.LocationSuggestions.ItemsSource = Suggestions;
                    this.LocationSuggestions.Visibility = Windows.UI.Xaml.Visibility.Visible;
                }
            }
            else
            {
                this.LocationSuggestions.Visibility = Windows.UI.Xaml.Visibility.Collapsed;
            }
        }
    }

    public class SuggestionItem
    {
        public ForecastLocation Location { get; set; }

        /// <summary>
        /// Location City "Paris", Region "Ile-de-France", Country "France" gives "Paris,
        /// Ile-de-France, France"; a null Location gives an empty string.
        /// </summary>
        public string FullNameSuggestion
        {
            get
            {
                if (Location != null)
                    return Location.City + ", " + Location.Region + ", " + Location.Country;
                return string.Empty;
                
            }
        }
    }
}
