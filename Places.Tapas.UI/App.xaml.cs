using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Windows.ApplicationModel;
using Windows.ApplicationModel.Activation;
using Windows.ApplicationModel.Resources;
using Windows.ApplicationModel.Search;
using Windows.Storage;
using Windows.UI.ApplicationSettings;
using Windows.UI.Core;
using Windows.UI.Popups;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Controls.Primitives;
using Windows.UI.Xaml.Navigation;
using Places.Framework.BusinessLogic.Client;
using Places.Framework.BusinessLogic.User;
using Places.Framework.Model;
using Places.Framework.Model.Client;
using Places.Framework.Model.Forecast;
using Places.Tapas.UI.Common;
using Places.Tapas.UI.Common.Lifetime;
using Places.Tapas.UI.Common.Net;
using Places.Tapas.UI.Controls;
using Places.Tapas.UI.Helpers;
using Places.Tapas.UI.Model;
using Places.Tapas.UI.Notifications;
using Places.Tapas.UI.Pages;
using Places.Tapas.UI.UserControls;

namespace Places.Tapas.UI
{
    using TNotifications = Windows.UI.Notifications;

    /// <summary>
    /// Provides application-specific behavior to supplement the default Application class.
    /// </summary>
    public sealed partial class App
    {
        /// <summary>
        /// Width for settings popups.
        /// </summary>
        private const double settingsWidth = 346;

        /// <summary>
        /// Login popup.
        /// </summary>
        private TaskPanePopup _login;

        /// <summary>
        /// Settings popup.
        /// </summary>
        private TaskPanePopup _settings;

        /// <summary>
        /// Debug popup.
        /// </summary>
        private TaskPanePopup _debug;

        /// <summary>
        /// Windows current bounds.
        /// </summary>
        private Windows.Foundation.Rect windowBounds;        

        /// <summary>
        /// General Settings popup.
        /// </summary>
        private Popup settingsPopup;

        /// <summary>
        /// Whether the MyMusic service is available, as checked at start.
        /// </summary>
        private bool isMyMusicAvailable;

        /// <summary>
        /// Initializes the singleton Application object.  This is the first line of authored code
        /// executed, and as such is the logical equivalent of main() or WinMain().
        /// </summary>
        public App()
        {
            this.InitializeComponent();
            this.Suspending += this.OnSuspending;

            // The suspension serializer can only write and read types listed here. Any model,
            // ChannelGroup<T> or List<ChannelGroup<T>> stored in session state must be registered
            // before SaveAsync or RestoreAsync runs, or saving and restoring fail for that state.
            // A new channel item type needs three entries: the type, its group and the list of
            // groups.
            SuspensionManager.KnownTypes.Add(typeof(Channel));
            SuspensionManager.KnownTypes.Add(typeof(ForecastChannel));
            SuspensionManager.KnownTypes.Add(typeof(Places.Framework.Model.Forecast.Forecast));
            SuspensionManager.KnownTypes.Add(typeof(AboutChannel));
            SuspensionManager.KnownTypes.Add(typeof(SpotlightChannel));
            SuspensionManager.KnownTypes.Add(typeof(PlaceholderChannel));
            SuspensionManager.KnownTypes.Add(typeof(MoreItem));
            SuspensionManager.KnownTypes.Add(typeof(Places.Framework.Model.Support.SupportItem));
            SuspensionManager.KnownTypes.Add(typeof(Places.Framework.Model.Music.Track));
            SuspensionManager.KnownTypes.Add(typeof(Places.Framework.Model.MyMusic.PlayList));

            SuspensionManager.KnownTypes.Add(typeof(SearchDetail));
            SuspensionManager.KnownTypes.Add(typeof(StaticHubItem));
            SuspensionManager.KnownTypes.Add(typeof(Places.Framework.Model.Game.Game));
            SuspensionManager.KnownTypes.Add(typeof(Places.Framework.Model.Music.Release));
            SuspensionManager.KnownTypes.Add(typeof(Places.Framework.Model.StaticPlaceItem));
            SuspensionManager.KnownTypes.Add(typeof(Places.Framework.Model.Tag));
            SuspensionManager.KnownTypes.Add(typeof(Places.Framework.Model.Book.Book));
            SuspensionManager.KnownTypes.Add(typeof(Places.Framework.Model.Book.Subject));
            SuspensionManager.KnownTypes.Add(typeof(Places.Framework.Model.Video.Video));
            SuspensionManager.KnownTypes.Add(typeof(Places.Framework.Model.Video.Genre));
            SuspensionManager.KnownTypes.Add(typeof(HubItem));
            SuspensionManager.KnownTypes.Add(typeof(StaticHubItem));
            SuspensionManager.KnownTypes.Add(typeof(Places.Framework.Model.Radio.Station));
            SuspensionManager.KnownTypes.Add(typeof(Places.Framework.Model.Music.Artist));
            SuspensionManager.KnownTypes.Add(typeof(Places.Framework.Model.Radio.Artist));
            SuspensionManager.KnownTypes.Add(typeof(Places.Framework.Model.Radio.Genre));
            SuspensionManager.KnownTypes.Add(typeof(Places.Framework.Model.Product.Product));
            SuspensionManager.KnownTypes.Add(typeof(Places.Framework.Model.Service.Service));
            SuspensionManager.KnownTypes.Add(typeof(Places.Framework.Model.Support.SupportItem));
            SuspensionManager.KnownTypes.Add(typeof(Places.Framework.Model.Software.Application));

            // Closed generic types are distinct to the serializer. Registering Channel does not
            // cover ChannelGroup<Channel>, and that does not cover List<ChannelGroup<Channel>>.
            SuspensionManager.KnownTypes.Add(typeof(ChannelGroup<Channel>));
            SuspensionManager.KnownTypes.Add(typeof(ChannelGroup<ForecastChannel>));
            SuspensionManager.KnownTypes.Add(typeof(ChannelGroup<Places.Framework.Model.Forecast.Forecast>));
            SuspensionManager.KnownTypes.Add(typeof(ChannelGroup<Places.Framework.Model.Game.Game>));
            SuspensionManager.KnownTypes.Add(typeof(ChannelGroup<Places.Framework.Model.Music.Release>));
            SuspensionManager.KnownTypes.Add(typeof(ChannelGroup<Places.Framework.Model.StaticPlaceItem>));
            SuspensionManager.KnownTypes.Add(typeof(ChannelGroup<Places.Framework.Model.Book.Book>));
            SuspensionManager.KnownTypes.Add(typeof(ChannelGroup<Places.Framework.Model.Book.Subject>));
            SuspensionManager.KnownTypes.Add(typeof(ChannelGroup<Places.Framework.Model.Video.Video>));
            SuspensionManager.KnownTypes.Add(typeof(ChannelGroup<HubItem>));
            SuspensionManager.KnownTypes.Add(typeof(ChannelGroup<StaticHubItem>));
            SuspensionManager.KnownTypes.Add(typeof(ChannelGroup<Places.Framework.Model.Radio.Station>));
            SuspensionManager.KnownTypes.Add(typeof(ChannelGroup<Places.Framework.Model.Music.Artist>));
            SuspensionManager.KnownTypes.Add(typeof(ChannelGroup<Places.Framework.Model.Radio.Artist>));
            SuspensionManager.KnownTypes.Add(typeof(ChannelGroup<Places.Framework.Model.Radio.Genre>));
            SuspensionManager.KnownTypes.Add(typeof(ChannelGroup<Places.Framework.Model.Product.Product>));
            SuspensionManager.KnownTypes.Add(typeof(ChannelGroup<Places.Framework.Model.Service.Service>));
            SuspensionManager.KnownTypes.Add(typeof(ChannelGroup<Places.Framework.Model.Support.SupportItem>));
            SuspensionManager.KnownTypes.Add(typeof(ChannelGroup<Places.Framework.Model.Music.Track>));
            SuspensionManager.KnownTypes.Add(typeof(ChannelGroup<Places.Framework.Model.MyMusic.PlayList>));

            SuspensionManager.KnownTypes.Add(typeof(List<ChannelGroup<Channel>>));
            SuspensionManager.KnownTypes.Add(typeof(List<ChannelGroup<ForecastChannel>>));
            SuspensionManager.KnownTypes.Add(typeof(List<ChannelGroup<Places.Framework.Model.Forecast.Forecast>>));
            SuspensionManager.KnownTypes.Add(typeof(List<ChannelGroup<Places.Framework.Model.Game.Game>>));
            SuspensionManager.KnownTypes.Add(typeof(List<ChannelGroup<Places.Framework.Model.Music.Release>>));
            SuspensionManager.KnownTypes.Add(typeof(List<ChannelGroup<Places.Framework.Model.StaticPlaceItem>>));
            SuspensionManager.KnownTypes.Add(typeof(List<ChannelGroup<Places.Framework.Model.Book.Book>>));
            SuspensionManager.KnownTypes.Add(typeof(List<ChannelGroup<Places.Framework.Model.Book.Subject>>));
            SuspensionManager.KnownTypes.Add(typeof(List<ChannelGroup<Places.Framework.Model.Video.Video>>));
            SuspensionManager.KnownTypes.Add(typeof(List<ChannelGroup<HubItem>>));
            SuspensionManager.KnownTypes.Add(typeof(List<ChannelGroup<StaticHubItem>>));
            SuspensionManager.KnownTypes.Add(typeof(List<ChannelGroup<Places.Framework.Model.Radio.Station>>));
            SuspensionManager.KnownTypes.Add(typeof(List<ChannelGroup<Places.Framework.Model.Music.Artist>>));
            SuspensionManager.KnownTypes.Add(typeof(List<ChannelGroup<Places.Framework.Model.Radio.Artist>>));
            SuspensionManager.KnownTypes.Add(typeof(List<ChannelGroup<Places.Framework.Model.Radio.Genre>>));
            SuspensionManager.KnownTypes.Add(typeof(List<ChannelGroup<Places.Framework.Model.Product.Product>>));
            SuspensionManager.KnownTypes.Add(typeof(List<ChannelGroup<Places.Framework.Model.Service.Service>>));
            SuspensionManager.KnownTypes.Add(typeof(List<ChannelGroup<Places.Framework.Model.Support.SupportItem>>));
            SuspensionManager.KnownTypes.Add(typeof(List<HubItem>));
            SuspensionManager.KnownTypes.Add(typeof(List<ChannelGroup<Places.Framework.Model.Music.Track>>));
            SuspensionManager.KnownTypes.Add(typeof(List<ChannelGroup<Places.Framework.Model.MyMusic.PlayList>>));
        }

        /// <summary>
        /// Subscribe notifications.
        /// </summary>
        public void SubscribeNotifications()
        {
            // A URL stored in local settings overrides the default endpoint, but only when it is
            // non-empty. It is used as a prefix, so it must end with a slash.
            string url = ApplicationData.Current.LocalSettings.Values["NotificationUrl"] as string;
            if (Utils.HasInternetAccess())
            {
                if (string.IsNullOrEmpty(url))
                {
                    url = "http://notifications.example/";
                }

                // This opens the push channel against the service root. The periodic tile feeds
                // below use the same root.
                ChannelManager.OpenChannel(url + "NotificationService.svc");
            }
            else if (string.IsNullOrEmpty(url))
            {
                // Offline, the tile feed URIs below are still built on the default endpoint.
                url = "http://notifications.example/";
            }

            string country = ApplicationData.Current.LocalSettings.Values["Country"] as string;

            // Register the live tile
            TNotifications.TileUpdater updater = TNotifications.TileUpdateManager.CreateTileUpdaterForApplication();

            // Enable notifications queueing for this app
            updater.EnableNotificationQueue(true);

            Uri[] feedUrls =
            {
                new Uri(string.Format("{0}NotificationService.svc/periodic/{1}/{2}", url, country, "1")),
                new Uri(string.Format("{0}NotificationService.svc/periodic/{1}/{2}", url, country, "2")),
                new Uri(string.Format("{0}NotificationService.svc/periodic/{1}/{2}", url, country, "3")),
                new Uri(string.Format("{0}NotificationService.svc/periodic/{1}/{2}", url, country, "4")),
                new Uri(string.Format("{0}NotificationService.svc/periodic/{1}/{2}", url, country, "5"))
            };

            // Add the uri list for periodic update batch
            updater.StartPeriodicUpdateBatch(feedUrls, TNotifications.PeriodicUpdateRecurrence.Daily);

            // Configure Toast and raw notifications
            var toastAndRawNotificationManagement = new ToastAndRawNotificationManagement();
            // This registers the background task that receives raw push notifications, so they
            // arrive while the app is not running.
            toastAndRawNotificationManagement.RawBackgroundTaskInitialize();
        }

        /// <summary>
        /// Invoked when the application is activated by some means other than normal launching.
        /// </summary>
        /// <param name="args">Event data for the event.</param>
        protected override void OnActivated(IActivatedEventArgs args)
        {
            // Only protocol activations are handled here. Every other kind goes straight to the
            // base class.
            if (args.Kind == ActivationKind.Protocol)
            {
                var proArgs = args as ProtocolActivatedEventArgs;
                // The bridge utility turns the full activation URI into the parameter passed to
                // OnboardingPage.
                string result = MetroBridgeUtility.ProtocolActivation(proArgs.Uri.ToString());

                // A protocol activation should occur when the application's context is ready to
                // perform an animated transition.
                Frame frame = new Frame();
                this.EnsureInitialized(frame, args);
                frame.Navigate(typeof(OobePage), result);
            }

            //Call base to do required activation steps.
            base.OnActivated(args);
        }

        /// <summary>
        /// Invoked when the application is launched.
        /// </summary>
        /// <param name="args">Details about the launch request and process.</param>
        protected override void OnLaunched(LaunchActivatedEventArgs args)
        {
            // A new frame is created on every launch, so the navigation history is rebuilt from
            // the launch arguments each time.
            Frame frame = new Frame();

            // Do not repeat app initialization when already running, just ensure that
            // the window is active            
            this.EnsureInitialized(frame, args);

            // Toast
            // Activation from toast
            if (!string.IsNullOrEmpty(args.Arguments) && !args.Arguments.Equals("fromsecondary"))
            {
                // Navigate to splash page
                frame.Navigate("tapas://PlacesHubPage/?");

                // When activated
                var toastAndRawNotificationManagement = new ToastAndRawNotificationManagement();
                // The hub is navigated first, so going back from the toast's target lands on the
                // hub. The method returns here, so tile handling below does not run for toast
                // launches.
                toastAndRawNotificationManagement.LaunchedFromToast(frame, args.Arguments);
                return;
            }

            // Pin
            if (string.Compare(args.TileId, "Places.Tapas.UI.Main", StringComparison.OrdinalIgnoreCase) == 0 ||
                string.Compare(args.TileId, "Places.Tapas.UI.Spotlight", StringComparison.OrdinalIgnoreCase) == 0)
            {
                // The main and spotlight tile IDs are compared case-insensitively. Both open the
                // hub.
                frame.Navigate("tapas://PlacesHubPage/?");

                // check first run
                if (Settings.FirstTimeRun)
                {
                    // The tutorial is pushed on top of the hub, so leaving it with Back returns to
                    // the hub.
                    frame.Navigate("tapas://TutorialPage/?");
                }
            }
            else if (string.Compare(args.Arguments, "fromsecondary", StringComparison.OrdinalIgnoreCase) == 0)
            {
                // Arguments equal to "fromsecondary" mark a secondary tile. The toast branch above
                // excludes that exact string, so those launches reach this branch. The tile ID
                // then doubles as the channel type.
                GlobalMedia.UpdateFrameContainerEvents();

                // Navigate to home
                frame.Navigate("tapas://PlacesHubPage/?");

                // Navigate to secondary
                frame.Navigate("tapas://ChannelHubPage/?type=" + args.TileId);
            }
        }

        /// <summary>
        /// Ensures the initialized.
        /// </summary>
        /// <param name="frame">The frame.</param>
        /// <param name="args">The args.</param>
        private async void EnsureInitialized(Frame frame, IActivatedEventArgs args)
        {
            // Place our app shell in the current Window
            var window = Window.Current;
            var frameContainer = new FrameContainer();
            frameContainer.Content = frame;
            window.Content = frameContainer;

            // Do not repeat app initialization when already running, just ensure that
            // the window is active
            if (args.PreviousExecutionState == ApplicationExecutionState.Terminated)
            {
                // Callers do not await this method, so they continue as soon as it reaches its
                // first await. After a termination, the caller's navigations on the frame run
                // before the restore finishes.
                // Without a restore, everything up to the login check runs synchronously.
                await SuspensionManager.RestoreAsync();
            }

            // Ensure the current window is active
            Window.Current.Activate();

            // Window bounds
            windowBounds = Window.Current.Bounds;

            // Size changed events
            // Removed first, so a re-activation of a running app does not attach it again.
            Window.Current.SizeChanged -= this.OnWindowSizeChanged;
            Window.Current.SizeChanged += this.OnWindowSizeChanged;

            // This handler is attached only when the app was not already running, so a relaunch of
            // a running instance does not add a second set of settings commands.
            if (args.PreviousExecutionState != ApplicationExecutionState.Running)
            {
                SettingsPane.GetForCurrentView().CommandsRequested += this.PlacesHubPage_CommandsRequested;
            }

            // Subscribe notifications
            this.SubscribeNotifications();

            // The load is reported on every call, including re-activations of a running app.
            CommercialTrackingManager.TrackTapasLoad(Utils.AppVersion());
            // Any failure in the login check is swallowed. The session then keeps its previous
            // IsLogged and User values. On a fresh start, those are whatever SessionManager
            // defaults to.
            try
            {
                // The awaited result sets IsLogged first. User is then read from the same manager,
                // so the two are assigned in that order.
                SessionManager.Current.IsLogged = await LoginManager.GetInstance().IsUserLogged();
                SessionManager.Current.User = LoginManager.GetInstance().UserLogged;
                this.isMyMusicAvailable = await new DataService().IsMyMusicAvailable();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Called when [window size changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Windows.UI.Core.WindowSizeChangedEventArgs" /> instance containing the event data.</param>
        private void OnWindowSizeChanged(object sender, WindowSizeChangedEventArgs e)
        {
            windowBounds = Window.Current.Bounds;
        }

        /// <summary>
        /// Creates a CustomSettingCommand to invoke the user login dialog.
        /// </summary>
        /// <returns>
        /// A SettingsCommand that can be used to instantiate a login dialog.
        /// </returns>
        private void PlacesHubPage_CommandsRequested(SettingsPane sender, SettingsPaneCommandsRequestedEventArgs args)
        {
            // The settings command ID stays "Login" whether the label reads Login or Logout. The
            // label is taken from the session state at the moment the pane opens.
            UICommandInvokedHandler handler = this.LoginSettingsCommand;

            // The login or logout entry is shown only when online and when the MyMusic service
            // reports itself available. Otherwise no entry for it appears.
            SettingsCommand myPlaces = new SettingsCommand(
                "Login",
                SessionManager.Current.IsLogged ? "Logout" : "Login",
                handler);

            // MyMusic command
            try
            {
                if (Utils.HasInternetAccess())
                {
                    if (this.isMyMusicAvailable)
                    {
                        // A matching entry is removed first so the list keeps at most one login
                        // command.
                        if (args.Request.ApplicationCommands.Contains(myPlaces))
                        {
                            args.Request.ApplicationCommands.Remove(myPlaces);
                        }

                        args.Request.ApplicationCommands.Add(myPlaces);
                    }
                }
            }
            catch (Exception)
            {
            }

            // End my music command
            if (Utils.HasInternetAccess())
            {
                // The preference label comes from a string resource with an OS-language fallback.
                // The entry is added only with internet access.
                SettingsCommand userSettingsCommand = new SettingsCommand(
                    "UserPreference",
                    CultureUtil.GetStringResourceOSFallBack("UserPreference"),
                    this.UserSettingsCommand);
                if (args.Request.ApplicationCommands.Contains(userSettingsCommand))
                {
                    args.Request.ApplicationCommands.Remove(userSettingsCommand);
                }

                args.Request.ApplicationCommands.Add(userSettingsCommand);
            }
#if DEBUG
            args.Request.ApplicationCommands.Add(new SettingsCommand("Debug", "Debug", this.DebugSettingsCommand));
#endif
        }

        /// <summary>
        /// Shows the login popup.
        /// </summary>
        /// <param name="command">The command.</param>
        private void LoginSettingsCommand(IUICommand command)
        {
            // The login popup is created once and reused. Its panel is switched on every show, so
            // it reflects the current login state.
            if (this._login == null)
            {
                var loginPane = new UserLogin();
                loginPane.Width = SessionManager.Current.IsLogged ? settingsWidth : settingsWidth;
                this._login = new TaskPanePopup(loginPane);
            }

            ((UserLogin)this._login.TaskPane).SwitchPanel(SessionManager.Current.IsLogged);

            this._login.Show();
        }

        /// <summary>
        /// Users the settings command.
        /// </summary>
        /// <param name="command">The command.</param>
        private void UserSettingsCommand(IUICommand command)
        {
            // Bring our flyout
            var userSettingsControl = new PlacesHubSettings();
            userSettingsControl.Width = settingsWidth;
            // Unlike login, the preferences popup is rebuilt on every invocation. The field only
            // ever holds the most recent one.
            this._settings = new TaskPanePopup(userSettingsControl);
            this._settings.Show();
        }

        /// <summary>
        /// Shows the debug popup.
        /// </summary>
        /// <param name="command">The command.</param>
        private void DebugSettingsCommand(IUICommand command)
        {
            this._debug = new TaskPanePopup(new UserControls.DebugSettings { Width = settingsWidth });
            this._debug.Show();
        }

        /// <summary>
        /// Called when [window activated].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Windows.UI.Core.WindowActivatedEventArgs" /> instance containing the event data.</param>
        private void OnWindowActivated(object sender, WindowActivatedEventArgs e)
        {
            if (e.WindowActivationState == CoreWindowActivationState.Deactivated)
            {
                // This closes the general settings popup when the window loses focus, which
                // matches light-dismiss behavior.
                this.settingsPopup.IsOpen = false;
            }
        }

        /// <summary>
        /// Called when [popup closed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="object" /> instance containing the event data.</param>
        private void OnPopupClosed(object sender, object e)
        {
            // This detaches the activation handler once the popup closes, so a closed popup is not
            // reacted to again.
            Window.Current.Activated -= this.OnWindowActivated;
        }

        /// <summary>
        /// Called when [query submitted]. For tablets, use metro search pane for searching
        /// </summary>
        /// <param name="sender">Search pane</param>
        /// <param name="args">Args containing query text..</param>
        private void HandleQuerySubmitted(SearchPane sender, SearchPaneQuerySubmittedEventArgs args)
        {
            // Document link of searching behaviour: http://msdn.microsoft.com/en-us/library/windows/apps/xaml/hh465138.aspx
            var rootFrame = FrameContainer.Current.Content as Frame;

            // Check if we are branch searching and we receive another search input. If that was the case we have to go back to the previous page in order to show correct behavior
            if (rootFrame.CurrentSourcePageType == typeof(SearchPage) && rootFrame.CanGoBack)
            {
                // If a search page is already showing, the frame goes back first so the new
                // results replace it rather than stacking on top of it.
                rootFrame.GoBack();
            }

            if (rootFrame != null && !string.IsNullOrEmpty(args.QueryText))
            {
                // The query is escaped because it is placed into the navigation URI. Empty queries
                // are ignored.
                rootFrame.Navigate(
                    "tapas://SearchPage/?search=" + NavigationExtension.Escape(args.QueryText));
            }
        }

        /// <summary>
        /// Invoked when application execution is being suspended.  Application state is saved
        /// without knowing whether the application will be terminated or resumed with the contents
        /// of memory still intact.
        /// </summary>
        /// <param name="sender">The source of the suspend request.</param>
        /// <param name="e">Details about the suspend request.</param>
        private async void OnSuspending(object sender, SuspendingEventArgs e)
        {
            // The deferral keeps the app from being suspended until the asynchronous save
            // completes. Completing it earlier could leave state partly written.
            var deferral = e.SuspendingOperation.GetDeferral();
            
            // Save app state            
            await SuspensionManager.SaveAsync();

            deferral.Complete();
        }

        /// <summary>
        /// Invoked when the application is activated to display search results.
        /// </summary>
        /// <param name="args">Details about the activation request.</param>
        protected override void OnSearchActivated(SearchActivatedEventArgs args)
        {
            // Document link of searching behaviour: http://msdn.microsoft.com/en-us/library/windows/apps/xaml/hh465138.aspx
            var rootFrame = new Frame();

            // Do not repeat app initialization when already running, just ensure that the window is active
            this.EnsureInitialized(rootFrame, args);

            // Navigate to home
            rootFrame.Navigate("tapas://PlacesHubPage/?");

            // Navigate to search results when a search is requested and the user specified a search term
            if (!string.IsNullOrEmpty(args.QueryText))
            {
                rootFrame.Navigate(
                    "tapas://SearchPage/?search=" + NavigationExtension.Escape(args.QueryText));
            }
        }
    }
}
