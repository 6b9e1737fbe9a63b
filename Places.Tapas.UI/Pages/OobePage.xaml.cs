using Places.Tapas.UI.Common;
using Places.Tapas.UI.Controls;
using Windows.ApplicationModel.Background;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Navigation;

namespace Places.Tapas.UI.Pages
{
    /// <summary>
    /// Shown when the device maker's bridge starts the app through its protocol during the
    /// out-of-box experience; the parameter is the device model the bridge passed.
    /// </summary>
    public sealed partial class OobePage : LayoutAwarePage
    {
        public OobePage()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Registers the out-of-box task, once, that reopens the push channel and turns on the tile
        /// queue whenever the device gets internet access, so the live tile stays current while the
        /// app is not running.
        /// </summary>
        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);
            this.DeviceModel.Text = (string)e.Parameter;
            foreach (var task in BackgroundTaskRegistration.AllTasks)
            {
                if (task.Value.Name == "NotificationTileTask")
                {
                    return;
                }
            }
            var builder = new BackgroundTaskBuilder { Name = "NotificationTileTask", TaskEntryPoint = "Places.Oobe.Automations.NotificationTileTask" };
            builder.SetTrigger(new SystemTrigger(SystemTriggerType.InternetAvailable, false));
            builder.Register();
        }

        private void ContinueButton_Click(object sender, RoutedEventArgs e)
        {
            this.Frame.Navigate("tapas://PlacesHubPage/?");
        }
    }
}
