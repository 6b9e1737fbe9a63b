/*
 * A settings panel that lets the user pick a preferred language, see and refresh the device's
 * country, and open the privacy policy. The constructor fills the language list, restores the
 * saved choice, sets localized labels, and subscribes to resource qualifier changes so the layout
 * is redone; that subscription is dropped on unload. Language and country choices are written to
 * the shared Settings object. Updating the country calls UpdateCountry on the device record and
 * re-reads the device. If the returned country has no supported locale, the country and locale
 * fall back to the international pair.
 */
using Places.Framework.Model.Client;
using Places.Framework.BusinessLogic.Client;
using Places.Framework.Model;
using Places.Tapas.UI.Common;
using Places.Tapas.UI.Model;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.InteropServices.WindowsRuntime;
using Windows.ApplicationModel.Resources;
using Windows.ApplicationModel.Resources.Core;
using Windows.System.UserProfile;
using Windows.UI.ApplicationSettings;
using Windows.UI.Popups;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Controls.Primitives;

namespace Places.Tapas.UI.UserControls
{
    public sealed partial class PlacesHubSettings : UserControl
    {
        /// <summary>
        /// Languages available for selection.
        /// </summary>
        public ObservableCollection<SettingsItem> Languages { get; set; }

        public PlacesHubSettings()
        {
            this.InitializeComponent();

            Languages = new ObservableCollection<SettingsItem>();

            // PopulateItems must run before LoadSettings, because LoadSettings looks up the saved
            // language in Languages; in the other order the lookup finds nothing and no item is
            // selected.
            PopulateItems();
            LoadSettings();

            UpdateCountryMessageLabel.Text = string.Format(CultureUtil.GetStringResourceOSFallBack("UploadCountryOkDeviceMessage"), Settings.Country);
            // When the country is forced, the forced value is appended in brackets after the
            // message.
            if (Settings.IsCountryForced)
                UpdateCountryMessageLabel.Text += "[" + Settings.ForcedCountry + "]";

            // Languages section
            StyleTextBlock.Text = CultureUtil.GetStringResourceOSFallBack("UserPreferenceTitle/Text");
            LanguagePreferenceTextBox.Text = CultureUtil.GetStringResourceOSFallBack("PreferedLanguageLabel/Text");

            //Update button
            UpdateCountryButton.Content = CultureUtil.GetStringResourceOSFallBack("UpdateCountryButton/Content");

            PrivacyPolicyButton.Content = CultureUtil.GetStringResourceOSFallBack("_PrivacyPolicyButton/Content");
            // The handler runs UpdateLayout through the control's Dispatcher, so the layout pass
            // happens on the UI thread whichever thread raises MapChanged.
            Windows.Foundation.Collections.MapChangedEventHandler<string, string> refreshLayout = async (s, m) =>
            {
                await Dispatcher.RunAsync(Windows.UI.Core.CoreDispatcherPriority.Normal, delegate
                    {
                        UpdateLayout();
                    });
            };
            ResourceManager.Current.DefaultContext.QualifierValues.MapChanged += refreshLayout;
            // The map outlives the panel, so the handler is removed once the panel is closed.
            this.Unloaded += (s, e) => ResourceManager.Current.DefaultContext.QualifierValues.MapChanged -= refreshLayout;
        }

        private void MySettingsBackClicked(object sender, Windows.UI.Xaml.RoutedEventArgs e)
        {
            try
            {
                // The type check is exact, so only a parent whose type is exactly Popup is closed
                // before the system settings pane is shown again.
                if (Parent.GetType() == typeof(Popup))
                {
                    ((Popup)Parent).IsOpen = false;
                }
                SettingsPane.Show();
            }
            catch { }
        }

        private void LanguageChanged(object sender, SelectionChangedEventArgs e)
        {
            var selectedLanguage = ((SettingsItem)((ComboBox)sender).SelectedItem).Value;
            // A null or empty value leaves everything unchanged; otherwise session state is
            // cleared before the new language is stored.
            if (!string.IsNullOrEmpty(selectedLanguage))
            {
                Common.Lifetime.SuspensionManager.SessionState.Clear();
                Settings.ClientLanguage = selectedLanguage;
            }

        }

        private void PrivacyPolicyClicked(object sender, RoutedEventArgs e)
        {
            // The current locale is filled into the privacy policy URL format string.
            MetroBridgeUtility.LaunchUriAsync(string.Format(Constants.PrivacyPolicyUrl, Settings.Locale));
        }

        private async void UpdateCountry(object sender, RoutedEventArgs e)
        {
            ResourceLoader resLoader = new ResourceLoader();

            var device = new Device();
            var devicePost = await device.Get();

            // The device returned by the first Get carries the UpdateCountry call; its status
            // alone decides the message shown at the end.
            var res = await devicePost.Response.Device.UpdateCountry();

            if (res.Response.Status == ResponseStatusType.Ok)
            {
                // The device is read again to get the country that results from the update.
                var deviceGetRes = await device.Get();
                if (deviceGetRes.Response.Device != null)
                {
                    if (!string.IsNullOrEmpty(deviceGetRes.Response.Device.Country))
                    {
                        UpdateCountryMessageLabel.Text = string.Format(resLoader.GetString("UploadCountryOkDeviceMessage"), deviceGetRes.Response.Device.Country);
                        Settings.Country = deviceGetRes.Response.Device.Country;

                        DataService.providersForPlace = null;

                        Settings.IsCountryForced = false;
                        // A supported country maps to a list of locales, and its first entry
                        // becomes the locale; otherwise the country just stored is overwritten
                        // with the international country and locale.
                        if (Constants.SupportedCountriesToLocales.ContainsKey(Settings.Country))
                        {
                            Settings.Locale = Constants.SupportedCountriesToLocales[Settings.Country].First();
                        }
                        else
                        {
                            Settings.Country = Constants.CountryLocaleInternational.Key;
                            Settings.Locale = Constants.CountryLocaleInternational.Value;
                        }
                    }
                }
            }

            string message;
            // An Ok status shows the success text even when the second read returned no device or
            // an empty country.
            if (res.Response.Status == ResponseStatusType.Ok)
                message = resLoader.GetString("UploadCountryOkMessage");
            else
                message = resLoader.GetString("UploadCountryKoMessage");

            UpdateCountryMessageLabelUpdt.Text = message;
        }

        private void PopulateItems()
        {
            var resLoader = new ResourceLoader();

            // Each locale's display text comes from the resource named "Language_" plus the
            // locale, so "fr" reads "Language_fr".
            foreach (var locale in Consts.LocaleForceToCountryValueAdv)
            {
                Languages.Add(new SettingsItem(resLoader.GetString("Language_" + locale), locale));
            }

            LanguagePreferenceComboBox.ItemsSource = Languages;
        }

        private void LoadSettings()
        {
            // FirstOrDefault yields null when the saved language is not in the list, which leaves
            // the combo box with no selection.
            if (Settings.ClientLanguage != null)
                LanguagePreferenceComboBox.SelectedItem = Languages.FirstOrDefault(n => n.Value == Settings.ClientLanguage);
        }
    }
}
