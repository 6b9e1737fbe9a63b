using System;
using Places.Tapas.UI.Controls;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Media.Imaging;

// The User Control item template is documented at http://go.microsoft.com/fwlink/?LinkId=234236

namespace Places.Tapas.UI.UserControls
{
	public sealed partial class AppBarPlayer : UserControl
	{
		#region Construction and initialization

	public AppBarPlayer()
		{
			this.InitializeComponent();
			Loaded += AppBarPlayer_Loaded;
			Unloaded += AppBarPlayer_Unloaded;
		}
		#endregion

		#region Event handling
	/// <summary>
	/// Handlers are attached on Loaded and detached on Unloaded, so the shared GlobalMedia event
	/// does not keep this control referenced once it leaves the tree, and a reload attaches them
	/// again.
	/// </summary>
	private void AppBarPlayer_Loaded(object sender, RoutedEventArgs e)
		{
			SkipBackButton.Click += HandleSkipBackButtonClick;
			SkipAheadButton.Click += HandleSkipAheadButtonClick;
			PlayButton.Click += HandlePlayButtonClick;
			PauseButton.Click += HandlePauseButtonClick;

			// Set the initial visibility
			SetVisibility();

			// Set the default now playing info
			SetNowPlayingInfo();

			// register to media element state change events so that we can set the visibility
			GlobalMedia.StateChanged += HandleStateChanged;
		}

		private void AppBarPlayer_Unloaded(object sender, RoutedEventArgs e)
		{
			SkipBackButton.Click -= HandleSkipBackButtonClick;
			SkipAheadButton.Click -= HandleSkipAheadButtonClick;
			PlayButton.Click -= HandlePlayButtonClick;
			PauseButton.Click -= HandlePauseButtonClick;

			// unregister from media element state change events
			GlobalMedia.StateChanged -= HandleStateChanged;
		}

		private void HandlePauseButtonClick(object sender, RoutedEventArgs e)
		{
			GlobalMedia.Pause();
		}

		private void HandlePlayButtonClick(object sender, RoutedEventArgs e)
		{
			GlobalMedia.Play();
		}

		private void HandleSkipBackButtonClick(object sender, RoutedEventArgs e)
		{
			GlobalMedia.Previous();
		}

		private void HandleSkipAheadButtonClick(object sender, RoutedEventArgs e)
		{
			GlobalMedia.Next();
		}

		/// <summary>
		/// Every state change refreshes both the button visibility and the track text.
		/// </summary>
		private void HandleStateChanged(object sender, EventArgs e)
		{
			SetVisibility();
			SetNowPlayingInfo();
		}
		#endregion

		#region Private methods

		/// <summary>
		/// Sets the visibility of the play, pause and layout root controls
		/// </summary>
		private void SetVisibility()
		{
			// Play shows only in the Paused state and Pause shows in every other state, so exactly
			// one of the two is visible at a time.
			PlayButton.Visibility = (GlobalMedia.CurrentState == Windows.UI.Xaml.Media.MediaElementState.Paused) ? Visibility.Visible : Visibility.Collapsed;
			PauseButton.Visibility = (GlobalMedia.CurrentState != Windows.UI.Xaml.Media.MediaElementState.Paused) ? Visibility.Visible : Visibility.Collapsed;

			// Collapsing the root hides the whole strip whenever nothing is playing, meaning the
			// state is Closed or Stopped.
			LayoutRoot.Visibility =
				    (GlobalMedia.CurrentState == Windows.UI.Xaml.Media.MediaElementState.Closed || GlobalMedia.CurrentState == Windows.UI.Xaml.Media.MediaElementState.Stopped)
					    ? Visibility.Collapsed
					    : Visibility.Visible;

			// enable the controls based on what the current media allows
			SkipBackButton.IsEnabled = GlobalMedia.CanSkipBack;
			PauseButton.IsEnabled = GlobalMedia.IsSkipable;
			SkipAheadButton.IsEnabled = GlobalMedia.IsSkipable;
		}

		private void SetNowPlayingInfo()
		{
			// get the current playing track info
			if (!string.IsNullOrEmpty(GlobalMedia.AlbumArt))
			{
				// new Uri throws if AlbumArt is not an absolute URI; only null and empty strings
				// skip this branch.
				CoverImage.Source = new BitmapImage(new Uri(GlobalMedia.AlbumArt));
				CoverImage.Visibility = Visibility.Visible;
			}
			else
			{
				// The previous Source is kept here, so it reappears if the art is shown again.
				CoverImage.Visibility = Visibility.Collapsed;
			}

			TrackTitle.Text = GlobalMedia.TrackName;
			TrackAuthor.Text = GlobalMedia.ArtistName;

		}
		#endregion
	}
}
