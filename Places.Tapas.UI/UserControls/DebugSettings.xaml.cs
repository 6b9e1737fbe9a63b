/*
 * A settings panel for choosing which notification service the app talks to and for forcing the
 * device's country. The constructor fills two observable lists, binds each to its combo box, and
 * then preselects the stored notification URL. Picking a different URL saves it, clears the saved
 * notification data and opens a notification channel on the new service. Forcing a country sends
 * the request to the backend, then reads the device back so that the country and locale saved
 * locally come from the server's answer. The result is shown in two labels.
 */
using Places.Framework.BusinessLogic;
using Places.Framework.BusinessLogic.Client;
using Places.Framework.Model;
using Places.Framework.Model.Client;
using Places.Tapas.UI.Model;
using Places.Tapas.UI.Notifications;
using System.Collections.ObjectModel;
using System.Linq;
using Windows.UI.ApplicationSettings;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Controls.Primitives;
using Windows.UI.Xaml.Media;

namespace Places.Tapas.UI.UserControls
{
    public sealed partial class DebugSettings : UserControl
    {
        public ObservableCollection<SettingsItem> Urls { get; set; }
        public ObservableCollection<SettingsItem> ForceableCountries { get; set; }

        public DebugSettings()
        {
            this.InitializeComponent();

            this.Urls = new ObservableCollection<SettingsItem>();
            this.ForceableCountries = new ObservableCollection<SettingsItem>();

            // PopulateItems must run before LoadSettings, because LoadSettings looks up the stored
            // URL in Urls. In the other order the lookup would find nothing and no item would be
            // selected.
            this.PopulateItems();
            this.LoadSettings();
        }
        private void LoadSettings()
        {
            if (Settings.NotificationUrl != null)
            {
                // If the stored URL matches neither item, FirstOrDefault returns null and the
                // combo box is left with no selection.
                this.NotificationUrlComboBox.SelectedItem = this.Urls.FirstOrDefault(n => n.Value == Settings.NotificationUrl);
            }
        }
        private void PopulateItems()
        {
            var res = new Windows.ApplicationModel.Resources.ResourceLoader();
            Urls.Add(new SettingsItem(res.GetString("DevelopmentEnvironment"), Constants.DevelopmentNotificationUrl));
            Urls.Add(new SettingsItem(res.GetString("ProductionEnvironment"), "http://notifications.example/"));
            this.NotificationUrlComboBox.ItemsSource = Urls;

            foreach (var m in Constants.ForceableCountriesToLocales)
            {
                // Each entry uses the dictionary key, a country, both as the shown text and as the
                // value later sent to ForceCountry.
                ForceableCountries.Add(new SettingsItem(m.Key, m.Key));
            }
            this.ForceCountryComboBox.ItemsSource = this.ForceableCountries;
        }
        private void MySettingsBackClicked(object sender, RoutedEventArgs e)
        {
            try
            {
                // This is an exact type comparison, so the popup is closed only when this control
                // is placed directly inside a Popup.
                if (this.Parent.GetType() == typeof(Popup))
                {
                    ((Popup)this.Parent).IsOpen = false;
                }
                SettingsPane.Show();
            }
            catch { }
        }
        private void NavigationUrlChanged(object sender, SelectionChangedEventArgs e)
        {
            var cb = (ComboBox)sender;
            string url = ((SettingsItem)cb.SelectedItem).Value;
            if (!string.IsNullOrEmpty(url))
            {
                // This check skips all work when the selected URL equals the stored one, such as
                // when LoadSettings preselects it.
                if (Settings.NotificationUrl != url)
                {
                    Settings.NotificationUrl = url;
                    Settings.NotificationData = null;
                    // The service endpoint is built by appending to the base URL, so "X/" becomes
                    // "X/NotificationService.svc". The base URL must therefore end with a slash.
                    Notifications.ChannelManager.OpenChannel(url + "NotificationService.svc");
                }
            }
        }
        private async void ForceCountry(object sender, RoutedEventArgs e)
        {
            var deviceLogic = new Device();
            var selectedItemForcedCountry = ((SettingsItem)(ForceCountryComboBox.SelectedItem));

            // This guard rejects three cases: no selection, a null value, and an empty value.
            if (selectedItemForcedCountry != null && selectedItemForcedCountry.Value != null && !string.Empty.Equals(selectedItemForcedCountry.Value))
            {
                string country = selectedItemForcedCountry.Value;
                var forceCountryResponse = await deviceLogic.ForceCountry(country);
                if (forceCountryResponse.Response.Status == ResponseStatusType.Ok)
                {
                    // The device is read again so that the saved country is the one the server
                    // reports, not simply the selected value.
                    var getResponse = await deviceLogic.Get();
                    if (getResponse.Response.Device != null && !string.IsNullOrEmpty(getResponse.Response.Device.Country))
                    {
                        Settings.Country = getResponse.Response.Device.Country;
                        // ForcedCountry keeps the server's country even if Country is replaced
                        // with the international key below. The label then shows both, as "COUNTRY
                        // FORCED TO: <international key>[<server country>]".
                        Settings.ForcedCountry = getResponse.Response.Device.Country;
                        Settings.IsCountryForced = true;

                        if (Constants.SupportedCountriesToLocales.ContainsKey(Settings.Country))
                        {
                            // For a supported country, the first locale in its list becomes the
                            // app locale.
                            Settings.Locale = Constants.SupportedCountriesToLocales[Settings.Country].First();
                        }
                        else
                        {
                            // An unsupported country falls back to the international country and
                            // locale pair.
                            Settings.Country = Constants.CountryLocaleInternational.Key;
                            Settings.Locale = Constants.CountryLocaleInternational.Value;
                        }

                        DataService.providersForPlace = null;

                        UpdateCountryMessageLabelUpdt.Text = "TEST POURPOUSE: COUNTRY FORCED";
                        UpdateCountryMessageLabel.Text = string.Format("COUNTRY FORCED TO: {0}", Settings.Country) + "[" + Settings.ForcedCountry + "]";
                        DataService.providersForPlace = null;
                    }
                    else
                    {
                        // Reached when ForceCountry succeeded but the device read back reports no
                        // country.
                        UpdateCountryMessageLabelUpdt.Text = "ERROR FORCING COUNTRY";
                    }
                }
                else
                {
                    UpdateCountryMessageLabelUpdt.Text = "ERROR FORCING COUNTRY";
                }
            }
        }
    }
}
