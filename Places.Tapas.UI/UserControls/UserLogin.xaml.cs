/*
 * Provides a sign-in control that shows either a username/password form or a logged-in panel,
 * using a LoginManager instance and the global SessionManager. Login and logout both pass their
 * boolean result to UpdateSessionManager. That method refreshes the session's logged flag and
 * user, switches the visible panel and raises one of two static events. Pressing Enter in either
 * text box takes the same path as the login button. The back handler closes a hosting popup and,
 * unless the control runs standalone, reopens the settings pane.
 */
namespace Places.Tapas.UI.UserControls
{
	using Places.Framework.BusinessLogic.User;
	using Places.Tapas.UI.Common;
	using Places.Tapas.UI.Common.Lifetime;
	using System;
	using System.Threading.Tasks;
	using Windows.ApplicationModel.Resources;
	using Windows.UI.ApplicationSettings;
	using Windows.UI.Popups;
	using Windows.UI.Xaml;
	using Windows.UI.Xaml.Controls;
	using Windows.UI.Xaml.Controls.Primitives;
	using Windows.UI.Xaml.Input;
	using Windows.UI.Xaml.Media;
	using Windows.System;
	using Places.Framework.Model.Client;
	using Places.Framework.Model.MyMusic;
	using Places.Framework.Model.Music;	

	public sealed partial class UserLogin : UserControl
	{
		/// <summary>
		/// Static, so subscribers hear about sign-in changes from any instance of this control; the
		/// sender they receive is the instance that raised the event.
		/// </summary>
		public static event EventHandler UserLoggedOut;
		public static event EventHandler UserLoggedIn;

        /// <summary>
        /// Obtained once from LoginManager.GetInstance and used for every login, logout and
        /// logged-state query in this control.
        /// </summary>
        private LoginManager loginManager;

        /// <summary>
        /// When true, the back handler does not reopen the system settings pane.
        /// </summary>
        public bool IsStandAlone { get; set; }

		public UserLogin()
		{
            loginManager = LoginManager.GetInstance();

			this.InitializeComponent();
            LoginForgottenPasswordLink.Click += LoginForgottenPasswordLink_Click;
            LoginNewRegistrationLink.Click +=LoginNewRegistrationLink_Click;

			// The initial panel follows the session state at construction; IsStandAlone is reset
			// to false afterwards, so callers must set it after constructing the control.
			SwitchPanel(SessionManager.Current.IsLogged);
            IsStandAlone = false;

			this.Username.KeyUp += Username_KeyUp;
            // Both boxes share one handler, so Enter in either one submits the form.
            this.Password.KeyUp += Username_KeyUp;

            // Set Language
            this.LoginMessage.Text = CultureUtil.GetStringResourceOSFallBack("LoginMessage/Text");
            this.UsernameLabel.Text = CultureUtil.GetStringResourceOSFallBack("UsernameLabel/Text");
            this.PasswordLabel.Text = CultureUtil.GetStringResourceOSFallBack("PasswordLabel/Text");
            this.LoginError.Text = CultureUtil.GetStringResourceOSFallBack("LoginErrorLabel/Text");
            this.LoginButton.Content = CultureUtil.GetStringResourceOSFallBack("LoginButtonLabel/Content");
            this.LoginForgottenPasswordLink.Content = CultureUtil.GetStringResourceOSFallBack("LoginForgottenPasswordLink/Content");
            this.RunLoginNewRegistrationMessage.Text = CultureUtil.GetStringResourceOSFallBack("LoginNewRegistrationMessage/Text");
            this.LoginNewRegistrationLink.Content = CultureUtil.GetStringResourceOSFallBack("LoginNewRegistrationLink/Content");
            this.RunLoginNewRegistrationMessageSuffix.Text = CultureUtil.GetStringResourceOSFallBack("LoginNewRegistrationMessageSuffix/Text");
		}

		private void Username_KeyUp(object sender, KeyRoutedEventArgs e)
		{
			if (e.Key == VirtualKey.Enter)
			{
				// Null sender and args are passed; the login handler never reads them.
				LoginButtonClicked(null, null);
			}
		}

        private void LoginNewRegistrationLink_Click(object sender, RoutedEventArgs e)
        {
            MetroBridgeUtility.LaunchUriAsync(Constants.GetProxyUrl("registration", true));
        }

        private void LoginForgottenPasswordLink_Click(object sender, RoutedEventArgs e)
        {
            MetroBridgeUtility.LaunchUriAsync(Constants.GetProxyUrl("password", true));
        }

		private void Raise(EventHandler handler, EventArgs args)
		{
			// Skips raising when nobody is subscribed.
			if (handler != null)
				handler(this, args);
		}

		

		public void SwitchPanel(bool isLoggedIn)
		{
			if (isLoggedIn)
			{
				this.StatusTextBlock.Text = "Logout";
				this.LoginPanel.Visibility = Visibility.Collapsed;
				this.LogInfoPanel.Visibility = Visibility.Visible;
			}
			else
			{
                this.StatusTextBlock.Text = "Login";
				this.LoginPanel.Visibility = Visibility.Visible;
				this.LogInfoPanel.Visibility = Visibility.Collapsed;
			}
		}

		private void AuthenticationBackClicked(object sender, RoutedEventArgs e)
		{
			try
			{
				// Only a direct parent whose exact type is Popup is closed; a null Parent throws
				// here and is swallowed by the empty catch.
				if (this.Parent.GetType() == typeof(Popup))
				{
					((Popup)this.Parent).IsOpen = false;
				}

                if (!IsStandAlone) { SettingsPane.Show(); }
			}
			catch { }
		}

		private async void LoginButtonClicked(object sender, RoutedEventArgs e)
		{
			// Any error from a previous attempt is hidden first, so it reappears only if this
			// attempt fails.
			this.LoginError.Visibility = Visibility.Collapsed;
			bool result = await this.loginManager.Login(this.Username.Text, this.Password.Password);
            if (!result)
                this.LoginError.Visibility = Visibility.Visible;
            // The session is updated on both outcomes, so a failed login also shows the login
            // panel and raises UserLoggedOut.
            await UpdateSessionManager(result);

            if (result)
                EraseCache();
		}

        private async Task UpdateSessionManager(bool result)
        {
            // IsLogged comes from re-querying the manager, while the panel and the event follow
            // the passed result, so the two can differ.
            SessionManager.Current.IsLogged = await this.loginManager.IsUserLogged();
            SessionManager.Current.User = this.loginManager.UserLogged;
            this.SwitchPanel(result);
            if (result)
            {
                // Copying the static field to a local means the null check and the call see the
                // same delegate.
                EventHandler handler = UserLoggedIn;
                this.Raise(handler, EventArgs.Empty);
            }
            else
            {
                EventHandler handler = UserLoggedOut;
                this.Raise(handler, EventArgs.Empty);
            }
        }

		private async void LogoutButtonClicked(object sender, RoutedEventArgs e)
		{
			bool result = await this.loginManager.Logout();
            // Logout's result is passed on unchanged, so the panel and the event are chosen from
            // that value exactly as after login.
            await UpdateSessionManager(result);
            // Cached state is cleared here only when Logout returns false.
            if (!result)
                EraseCache();
		}

        private void EraseCache()
        {
            // Entries are keyed by full type name; the ContainsKey checks make this a no-op when
            // nothing is cached.
            if (SuspensionManager.SessionState.ContainsKey(typeof(Release).FullName))
            {
                SuspensionManager.SessionState.Remove(typeof(Release).FullName);
            }
            if (SuspensionManager.SessionState.ContainsKey(typeof(MyMusic).FullName))
            {
                SuspensionManager.SessionState.Remove(typeof(MyMusic).FullName);
            }
        }
	}
}
