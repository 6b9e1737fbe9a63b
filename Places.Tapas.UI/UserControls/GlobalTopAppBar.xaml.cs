/*
 * Provides the app-wide top bar, whose buttons go home by emptying the frame's back stack, open
 * proxy pages for books and videos, raise MyMusic, or open a login pane and raise Login. When the
 * bar loads with internet access, it asks DataService whether the music section is available. It
 * then shows or hides the media buttons, the login and logout buttons and the login info panel
 * together. Without internet access, the visibility set in markup is left unchanged. Login and
 * logout share one handler, so either button opens the same login pane.
 */
using System;
using System.Threading.Tasks;
using System.Runtime.InteropServices.WindowsRuntime;
using Windows.Foundation;
using Windows.Foundation.Collections;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Controls.Primitives;
using Windows.UI.Xaml.Data;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Navigation;
using Windows.UI.Xaml.Shapes;
using Places.Tapas.UI.Controls;
using Places.Framework.Model;
using Places.Tapas.UI.Model;
using Places.Tapas.UI.Common;
using Windows.UI;
using Places.Framework.Model.Client;
using Places.Tapas.UI.Common.Net;

namespace Places.Tapas.UI.UserControls
{
    public sealed partial class GlobalTopAppBar : UserControl
    {
      // Members
        public event EventHandler Login;
        public event EventHandler MyMusic;
        /// <summary>
        /// Holds the pane opened by the last login or logout click, so that a later click can hide
        /// it before showing a new one.
        /// </summary>
        Helpers.TaskPanePopup taskPane;

        public GlobalTopAppBar()
        {
            this.InitializeComponent();
            this.Loaded += GlobalTopAppBar_Loaded;
            HomeButton.Click += HandleHomeButtonClick;
            MyMusicButton.Click += HandleMyMusicButton_Click;
            MyVideoButton.Click += MyVideoButton_Click;
            MyBookButton.Click += MyBookButton_Click;
            LoginButton.Click += HandleLoginLogoutButtonClick;
            LogoutButton.Click += HandleLoginLogoutButtonClick;
        }

       /// <summary>
       /// Visibility is set only after the availability check completes, so until then the bar
       /// keeps the visibility set in markup.
       /// </summary>
       async void GlobalTopAppBar_Loaded(object sender, RoutedEventArgs e)
       {
            if (Utils.HasInternetAccess())
            {
                DataService ds = new DataService();
                Task<bool> tk = ds.IsMyMusicAvailable();

                // Wait for all tasks now.
                await Task.WhenAll(tk);


                if (!tk.Result)
                {
                    MyBookButton.Visibility = Windows.UI.Xaml.Visibility.Collapsed;
                    MyVideoButton.Visibility = Windows.UI.Xaml.Visibility.Collapsed;
                    MyMusicButton.Visibility = Windows.UI.Xaml.Visibility.Collapsed;
                    LoginButton.Visibility = Windows.UI.Xaml.Visibility.Collapsed;
                    LogoutButton.Visibility = Windows.UI.Xaml.Visibility.Collapsed;

                    LoginInfoPanel.Visibility = Windows.UI.Xaml.Visibility.Collapsed;
                }
                else
                {
                    MyBookButton.Visibility = Windows.UI.Xaml.Visibility.Visible;
                    MyVideoButton.Visibility = Windows.UI.Xaml.Visibility.Visible;
                    MyMusicButton.Visibility = Windows.UI.Xaml.Visibility.Visible;
                    // Only one of the login and logout buttons is shown, chosen from the session
                    // state read at load time.
                    LoginButton.Visibility = SessionManager.Current.IsLogged ? Windows.UI.Xaml.Visibility.Collapsed : Windows.UI.Xaml.Visibility.Visible;
                    LogoutButton.Visibility = SessionManager.Current.IsLogged ? Windows.UI.Xaml.Visibility.Visible : Windows.UI.Xaml.Visibility.Collapsed;

                    LoginInfoPanel.Visibility = Windows.UI.Xaml.Visibility.Visible;
                }
            }
        }

        private void MyBookButton_Click(object sender, RoutedEventArgs e)
        {
            MetroBridgeUtility.LaunchUriAsync(Constants.GetProxyUrl("mybook", false));
        }

        private void MyVideoButton_Click(object sender, RoutedEventArgs e)
        {
            MetroBridgeUtility.LaunchUriAsync(Constants.GetProxyUrl("myvideo", false));
        }

        private void TutorialButton_Click(object sender, RoutedEventArgs e)
        {
            var frame = FrameContainer.Current.Content as Frame;
            frame.Navigate("tapas://TutorialPage/?");
        }

        private void HandleMyMusicButton_Click(object sender, RoutedEventArgs e)
        {
            EventHandler handle = MyMusic;
            this.Raise<EventArgs>(handle, EventArgs.Empty);
        }

        /// <summary>
        /// Any earlier pane is hidden first so repeated clicks do not stack popups; a new UserLogin
        /// pane is built on every click, and Login is raised after it is shown.
        /// </summary>
        private void HandleLoginLogoutButtonClick(object sender, RoutedEventArgs e)
        {
            if (taskPane != null)
            {
                taskPane.Hide();
            }

            var userLogin = new UserLogin() { Width = 346, IsStandAlone = true };
            taskPane = new Helpers.TaskPanePopup(userLogin);
            taskPane.Show();

            EventHandler loginHandle = Login;
            this.Raise<EventArgs>(loginHandle, EventArgs.Empty);
        }

        /// <summary>
        /// Passes null for sender and args, which the handler does not read.
        /// </summary>
        public void OpenLoginPanel()
        {
            this.HandleLoginLogoutButtonClick(null, null);
        }

        #region Default Event Raise
        /// <summary>
        /// Does nothing when there are no subscribers; callers copy the event into a local first,
        /// so the null check and the call use the same delegate.
        /// </summary>
        private void Raise<TEventArgs>(EventHandler handler, TEventArgs args) where TEventArgs : EventArgs
        {
            if (handler != null)
            {
                handler(this, args);
            }
        }
        #endregion

        private void HandleHomeButtonClick(object sender, RoutedEventArgs e)
        {
            var root = FrameContainer.Current.Content as Frame;
            // Going back until CanGoBack is false returns to the oldest page in the back stack; if
            // the container's content is not a Frame, nothing happens.
            if (root != null)
            {
                while (root.CanGoBack)
                {
                    root.GoBack();
                }
            }
        }
    }
}
