/*
 * Plays the tracks of a Release or PlayList through the shared GlobalMedia player and keeps a
 * now-playing panel in step with it. Setting Item fills a queue whose head is the current track.
 * Next, previous and picking a track all rotate that queue, set NowPlaying and call Play, which
 * fetches the track's streaming address before setting the media source. Buttons, the base class's
 * transport hooks and media events all route into those same movement methods. State changes swap
 * the play and pause buttons and refresh the track name, art and artist. Button and StateChanged
 * handlers are attached on Loaded and removed on Unloaded.
 */
using Places.Framework.BusinessLogic.Music;
using Places.Framework.Model.Client;
using Places.Framework.Model.Music;
using Places.Framework.Model.MyMusic;
using Places.Tapas.UI.Common;
using Places.Tapas.UI.Controls;
using System;
using System.Collections.Generic;
using System.Linq;
using Windows.Media;
using Windows.UI.Core;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Media.Imaging;
using Windows.UI.Xaml.Navigation;

namespace Places.Tapas.UI.UserControls
{
    public partial class MyMusicPlayer : PlayerBase
    {
        public MyMusicPlayer()
        {
            this.InitializeComponent();
            TracksToPlay = new Queue<Track>();
            this.Loaded += MusicPlayer_Loaded;
            this.Unloaded += MusicPlayer_Unloaded;
        }

        private void MusicPlayer_Loaded(object sender, RoutedEventArgs e)
        {
            // Each subscription here has a matching removal in MusicPlayer_Unloaded, so every load
            // ends up with one handler per event.
            SkipAheadButton.Click += HandleNext;
            PlayButton.Click += HandlePlay;
            PauseButton.Click += HandlePause;
            SkipBackButton.Click += HandlePrevious;
            GlobalMedia.StateChanged += HandleStateChanged;
        }

        protected override void OnUpdateProgress()
        {
            PositionBar.Value = GlobalMedia.PositionPercent;
        }

        private void DetailEmptyPlayList_Click(object sender, RoutedEventArgs e)
        {
            MetroBridgeUtility.LaunchUriAsync(Constants.GetProxyUrl("playlisthelp", true));
        }

        private void MusicPlayer_Unloaded(object sender, RoutedEventArgs e)
        {
            SkipAheadButton.Click -= HandleNext;
            PlayButton.Click -= HandlePlay;
            PauseButton.Click -= HandlePause;
            SkipBackButton.Click -= HandlePrevious;

            // Removing the GlobalMedia subscription stops its state changes reaching an unloaded
            // control; the next Loaded adds it back.
            GlobalMedia.StateChanged -= HandleStateChanged;
        }

        private void HandleStateChanged(object sender, EventArgs e)
        {
            // Play shows only while paused and Pause shows in every other state, stopped and
            // opening included, so exactly one of the two is visible.
            PlayButton.Visibility = GlobalMedia.CurrentState == MediaElementState.Paused ? Visibility.Visible : Visibility.Collapsed;
            PauseButton.Visibility = GlobalMedia.CurrentState != MediaElementState.Paused ? Visibility.Visible : Visibility.Collapsed;

            // Also pushes the current track's art, name and artist to GlobalMedia.
            SetNowPlayingInfo();
        }

        #region PlayerBase entry methods

        protected override void OnPreviousTrackPressed()
        {
            this.GoToPrevious();
        }

        protected override void OnNextTrackPressed()
        {
            this.GoToNext();
        }

        protected override void OnStopPressed()
        {
            // NowPlaying is cleared before SetNowPlayingInfo so the panel collapses. The queue
            // keeps its order, so a later GoToNext finds a head that no longer equals NowPlaying
            // and replays the stopped track instead of skipping it.
            this.NowPlaying = null;
            this.SetNowPlayingInfo();
            this.Stop();
        }

        protected override void OnPlayPauseTogglePressed()
        {
            // Any state that is not a pausable, unpaused one resumes, a stopped player included.
            if (GlobalMedia.CurrentState != MediaElementState.Paused && GlobalMedia.CanPause)
            {
                this.Pause();
            }
            else
            {
                this.Resume();
            }
        }

        protected override void OnPausePressed()
        {
            if (GlobalMedia.CurrentState != MediaElementState.Paused && GlobalMedia.CanPause)
            {
                this.Pause();
            }
        }

        protected override void OnPlayPressed()
        {
            // Only a paused player resumes; a stopped one stays stopped, unlike HandlePlay, which
            // then moves to the next track.
            if (GlobalMedia.CurrentState == MediaElementState.Paused)
            {
                this.Resume();
            }
        }

        #endregion

        #region Media Event Methods

        protected override void OnMediaOpened()
        {
            // Play leaves the control in LoadingState; opened media moves it on to PlayingState.
            VisualStateManager.GoToState(this, PlayingState, true);
        }

        protected override void OnMediaFailed()
        {
            // A failed track does not advance; the queue and NowPlaying stay as they were.
            this.Stop();
        }

        protected override void OnMediaEnded()
        {
            // Because the queue rotates, ending the last track wraps around to the first.
            this.GoToNext();
        }

        protected override void OnMediaStateChanged()
        {
            if (GlobalMedia.CurrentState == MediaElementState.Playing)
            {
                // Mirrors the playback state into the system media control's playing flag.
                MediaControl.IsPlaying = true;
            }
            else
            {
                MediaControl.IsPlaying = false;
            }
        }

        protected override void OnLogout()
        {
            Stop();
            // With the queue emptied, next and previous only stop until a new Item is loaded.
            TracksToPlay.Clear();
            NowPlaying = null;
            this.SetNowPlayingInfo();
        }

        #endregion

        private Track NowPlaying { get; set; }

        private Queue<Track> TracksToPlay { get; set; }

        protected override void OnItemChanged()
        {
            // The queue is assigned only after InitializeComponent in the constructor, so an Item
            // change while it is still null is ignored.
            if (TracksToPlay != null)
            {
                // Runs before the queue is cleared and with NowPlaying unchanged, so the panel
                // still shows the old track. That track is usually not the new head, so the next
                // GoToNext plays the new head first.
                SetNowPlayingInfo();
                TracksToPlay.Clear();

                // An Item of any other type leaves the queue empty, and the movement methods then
                // just stop.
                if (Item is Release)
                {
                    LoadTracks();
                }
                else if (Item is PlayList)
                {
                    LoadTracksFromPlayList();
                }
            }
        }

        private void LoadTracksFromPlayList()
        {
            PlayList playlistToPlay = Item as PlayList;
            if (playlistToPlay != null && playlistToPlay.Tracks.Count > 0)
            {
                foreach (Track track in playlistToPlay.Tracks)
                {
                    // Playlist order is kept, so the first track ends up at the head.
                    TracksToPlay.Enqueue(track);
                }
            }
        }

        private void LoadTracks()
        {
            Release releaseToPlay = Item as Release;
            if (releaseToPlay != null)
            {
                foreach (Track track in releaseToPlay.Tracks)
                {
                    TracksToPlay.Enqueue(track);
                }
            }
        }

        #region Movement

        protected virtual void GoToPrevious()
        {
            if (TracksToPlay.Count > 0)
            {
                // Count-1 rotations bring the last track to the front: [A,B,C] becomes [C,A,B] and
                // C plays. With one track there are no rotations and it plays again.
                for (int i = 0; i < TracksToPlay.Count - 1; i++)
                {
                    TracksToPlay.Enqueue(TracksToPlay.Dequeue());
                }
                this.NowPlaying = TracksToPlay.Peek();
                this.SetNowPlayingInfo();
                this.Play();
            }
            else
            {
                this.Stop();
            }
        }

        protected virtual void GoToNext()
        {
            if (TracksToPlay.Count > 0)
            {
                // The head of the queue is always the current track. Moving it to the back makes
                // the next one current: [A,B,C] becomes [B,C,A]. With a single track, that track
                // plays again.
                // While the head is not the playing track, as in a freshly loaded release or
                // playlist, the head itself plays first.
                if (TracksToPlay.Peek() == this.NowPlaying)
                {
                    TracksToPlay.Enqueue(TracksToPlay.Dequeue());
                }
                this.NowPlaying = TracksToPlay.Peek();
                this.SetNowPlayingInfo();
                this.Play();
            }
            else
            {
                this.Stop();
            }
        }

        protected virtual void GoToPrev()
        {
            if (TracksToPlay.Count > 0)
            {
                // Flip the order
                TracksToPlay = new Queue<Track>(TracksToPlay.Reverse());
                // [A,B,C] reversed is [C,B,A]; moving its head to the back gives [B,A,C], and
                // flipping back gives [C,A,B], the same result as GoToPrevious.
                TracksToPlay.Enqueue(TracksToPlay.Dequeue());
                // Flip back
                TracksToPlay = new Queue<Track>(TracksToPlay.Reverse());

                this.NowPlaying = TracksToPlay.Peek();
                this.SetNowPlayingInfo();
                this.Play();
            }
            else
            {
                this.Stop();
            }
        }

        private void GoToTrack(Track track)
        {
            if (track != null)
            {
                // Rotating rather than removing keeps the cyclic order, so GoToNext continues with
                // the track after the chosen one. The match is by reference.
                while (TracksToPlay.Peek() != track)
                {
                    TracksToPlay.Enqueue(TracksToPlay.Dequeue());
                }
                this.NowPlaying = track;
                // The panel is not refreshed here; Play does that once the streaming address
                // arrives.
                this.Play();
            }
            else
            {
                this.Stop();
            }
        }

        #endregion

        private void SetNowPlayingInfo()
        {
            if (NowPlaying != null)
            {
                GlobalMedia.AlbumArt = NowPlaying.ImageHqUrl;
                GlobalMedia.TrackName = NowPlaying.Name;
                GlobalMedia.ArtistName = NowPlaying.ArtistName;
                this.NowPlayingSection.Visibility = Visibility.Visible;
                this.PlayingTrack.Text = NowPlaying.Name;
                // The same ImageHqUrl feeds GlobalMedia's album art and this image;
                // RelativeOrAbsolute accepts either form of address.
                this.TrackImage.Source = new BitmapImage(new Uri(NowPlaying.ImageHqUrl, UriKind.RelativeOrAbsolute));
            }
            else
            {
                this.NowPlayingSection.Visibility = Visibility.Collapsed;
                this.PlayingTrack.Text = string.Empty;
            }
        }

        protected virtual async void Play()
        {
            // Stops the old source before awaiting the streaming address, so the previous track
            // doesn't keep playing during the fetch. If the address comes back null or empty,
            // nothing new is set and playback stays stopped.
            // An address that arrives after another track was chosen, or after a stop, is dropped.
            GlobalMedia.Stop();
            var track = this.NowPlaying;
            string trackURI = await NowPlaying.GetStreamingUrl();
            if (!string.IsNullOrEmpty(trackURI) && track == this.NowPlaying)
            {
                GlobalMedia.SetSource(new Uri(trackURI), true, true);
                this.SetNowPlayingInfo();
                this.Resume();
                // The control stays in LoadingState until OnMediaOpened switches it to
                // PlayingState.
                VisualStateManager.GoToState(this, LoadingState, true);
            }
        }

        private void HandleTrackPlay(object sender, RoutedEventArgs e)
        {
            Button button = sender as Button;
            if (button == null)
            {
                return;
            }

            // The track comes from the button's Tag; a button with no Track tag does nothing.
            Track track = button.Tag as Track;
            if (track != null)
            {
                this.GoToTrack(track);
            }
        }

        private void HandlePlay(object sender, RoutedEventArgs e)
        {
            // When not paused, GoToNext either starts the head of a freshly loaded queue or, if
            // the head is already playing, advances past it.
            if (GlobalMedia.CurrentState == MediaElementState.Paused)
            {
                this.Resume();
            }
            else
            {
                this.GoToNext();
            }
        }

        private void HandlePause(object sender, RoutedEventArgs e)
        {
            this.Pause();
        }

        private void HandleNext(object sender, RoutedEventArgs e)
        {
            this.GoToNext();
        }

        private void HandlePrevious(object sender, RoutedEventArgs e)
        {
            // The button uses GoToPrev while the base hook uses GoToPrevious; both produce the
            // same queue order.
            this.GoToPrev();
        }
    }
}
