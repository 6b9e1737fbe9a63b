/*
 * Plays the tracks of a release through the shared GlobalMedia player, keeping the current track
 * at the head of a queue. When the item changes, the queue is refilled from the release's tracks.
 * The next, previous and per-track buttons rotate the queue until the chosen track is at the head,
 * then Play fetches its preview url and starts it. Overrides of the base player's hooks route
 * transport presses and media events to these same methods, and the play and pause buttons follow
 * GlobalMedia's state. Click and state handlers are attached on Loaded and detached on Unloaded.
 */
using System;
using System.Collections.Generic;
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
using Windows.Media;


using Places.Framework.Model;
using Places.Framework.Model.Music;
using Places.Tapas.UI.Helpers;
using Places.Tapas.UI.Common;
using Places.Tapas.UI.Controls;
using Places.Framework.BusinessLogic.Music;
using Places.Framework.BusinessLogic;

namespace Places.Tapas.UI.UserControls
{
    public partial class MusicPlayer : PlayerBase
    {
        public MusicPlayer()
        {
            this.InitializeComponent();
            this.TracksToPlay = new Queue<Track>();
            this.Loaded += MusicPlayer_Loaded;
            this.Unloaded += MusicPlayer_Unloaded;
        }

        private void MusicPlayer_Loaded(object sender, RoutedEventArgs e)
        {
            this.SkipAheadButton.Click += this.HandleNext;
            this.PlayButton.Click += this.HandlePlay;
            this.PauseButton.Click += this.HandlePause;
            this.SkipBackButton.Click += this.HandlePrevious;
            // GlobalMedia is not owned by this control, so this subscription is removed again in
            // MusicPlayer_Unloaded, which keeps one subscription per load.
            GlobalMedia.StateChanged += HandleStateChanged;
        }

        protected override void OnUpdateProgress()
        {
            this.PositionBar.Value = GlobalMedia.PositionPercent;
        }

        private void MusicPlayer_Unloaded(object sender, RoutedEventArgs e)
        {
            this.SkipAheadButton.Click -= this.HandleNext;
            this.PlayButton.Click -= this.HandlePlay;
            this.PauseButton.Click -= this.HandlePause;
            this.SkipBackButton.Click -= this.HandlePrevious;
            GlobalMedia.StateChanged -= HandleStateChanged;
        }

        void HandleStateChanged(object sender, EventArgs e)
        {
            // Play is visible only while paused and Pause is visible in every other state, so
            // exactly one of the two shows.
            this.PlayButton.Visibility = GlobalMedia.CurrentState == Windows.UI.Xaml.Media.MediaElementState.Paused ? Windows.UI.Xaml.Visibility.Visible : Windows.UI.Xaml.Visibility.Collapsed;
            this.PauseButton.Visibility = GlobalMedia.CurrentState != Windows.UI.Xaml.Media.MediaElementState.Paused ? Windows.UI.Xaml.Visibility.Visible : Windows.UI.Xaml.Visibility.Collapsed;
            this.SetNowPlayingInfo();
        }

        protected override void OnPreviousTrackPressed()
        {
            GoToPrevious();
        }

        protected override void OnNextTrackPressed()
        {
            GoToNext();
        }

        protected override void OnStopPressed()
        {
            // Clearing NowPlaying makes a pending Play drop its url, and lets the next GoToNext
            // start the queue head without rotating; SetNowPlayingInfo then changes nothing, so
            // the last track's info stays on screen.
            this.NowPlaying = null;
            this.SetNowPlayingInfo();

            Stop();
        }

        protected override void OnPlayPauseTogglePressed()
        {
            // When the media is playing but CanPause is false, this falls through to Resume.
            if (GlobalMedia.CurrentState != Windows.UI.Xaml.Media.MediaElementState.Paused && GlobalMedia.CanPause)
            {
                Pause();
            }
            else
            {
                Resume();
            }
        }

        protected override void OnPausePressed()
        {
            if (GlobalMedia.CurrentState != Windows.UI.Xaml.Media.MediaElementState.Paused && GlobalMedia.CanPause)
            {
                Pause();
            }
        }

        protected override void OnPlayPressed()
        {
            if (GlobalMedia.CurrentState == Windows.UI.Xaml.Media.MediaElementState.Paused)
            {
                Resume();
            }
        }

        protected override void OnMediaOpened()
        {
            VisualStateManager.GoToState(this, PlayingState, true);
           
       }

        protected override void OnMediaFailed()
        {
            this.Stop();
        }

        protected override void OnMediaEnded()
        {
            // Continues with the next track; after the last one the queue wraps around, so the
            // release repeats.
            this.GoToNext();
        }

        protected override void OnMediaStateChanged()
        {
            // Keeps the system media control's playing flag in step with the player; only the
            // Playing state changes the visual state.
            if (GlobalMedia.CurrentState == Windows.UI.Xaml.Media.MediaElementState.Playing)
            {
                MediaControl.IsPlaying = true;
                VisualStateManager.GoToState(this, PlayingState, false);
            }
            else
            {
                MediaControl.IsPlaying = false;
            }
        }

        protected override void OnLogout()
        {
        }

        /// <summary>
        /// The track Play loads, also compared with the queue head to tell whether the head is
        /// already playing.
        /// </summary>
        Track NowPlaying { get; set; }
        Queue<Track> TracksToPlay { get; set; }

        protected override void OnItemChanged()
        {
            // Skips the reload while the queue has not yet been created by the constructor.
            if (TracksToPlay != null)
            {
                this.SetNowPlayingInfo();
                this.TracksToPlay.Clear();
                this.LoadTracks();
            }
        }

        void LoadTracks()
        {
            // Items that are not a Release leave the queue empty, so next and previous then stop
            // playback.
            Release item = Item as Release;
            if (item != null)
            {
                foreach (var track in item.Tracks)
                {
                    this.TracksToPlay.Enqueue(track);
                }
            }
        }

        protected virtual void GoToPrevious()
        {
            if (this.TracksToPlay.Count > 0)
            {
                // Rotating Count - 1 times moves the tail to the head: with [A, B, C] and A at the
                // head, two rotations give [C, A, B], so previous from A wraps to C. With one
                // track the same track replays.
                for (int count = 0; count < this.TracksToPlay.Count - 1; count++)
                {
                    this.TracksToPlay.Enqueue(this.TracksToPlay.Dequeue());
                }
                this.NowPlaying = this.TracksToPlay.Peek();
                this.SetNowPlayingInfo();
                this.Play();
            }
            else
            {
                this.Stop();
            }
        }

        /// <summary>
        /// One rotation moves the current head to the tail, so the following track becomes the
        /// head; from the last track this wraps to the first.
        /// While the head is not the playing track, as in a freshly loaded album, it plays first.
        /// </summary>
        protected virtual void GoToNext()
        {
            if (this.TracksToPlay.Count > 0)
            {
                if (this.TracksToPlay.Peek() == this.NowPlaying)
                {
                    this.TracksToPlay.Enqueue(this.TracksToPlay.Dequeue());
                }
                this.NowPlaying = this.TracksToPlay.Peek();
                this.SetNowPlayingInfo();
                this.Play();
            }
            else
            {
                this.Stop();
            }
        }

        void GoToTrack(Track track)
        {
            if (track != null)
            {
                // Tracks are compared with ==; rotating rather than rebuilding keeps the queue
                // order, so next and previous continue from the chosen track.
                while (this.TracksToPlay.Peek() != track)
                {
                    this.TracksToPlay.Enqueue(this.TracksToPlay.Dequeue());
                }
                this.NowPlaying = track;
                this.Play();
            }
            else
            {
                this.Stop();
            }
        }

        void SetNowPlayingInfo()
        {
            if (this.NowPlaying != null)
            {
                // Fills GlobalMedia's now-playing fields as well as the local text; when
                // NowPlaying is null, neither is changed.
                GlobalMedia.AlbumArt = this.NowPlaying.ImageHqUrl;
                GlobalMedia.TrackName = this.NowPlaying.Name;
                GlobalMedia.ArtistName = this.NowPlaying.ArtistName;
                this.PlayingTrack.Text = this.NowPlaying.Name;
            }
        }

        /// <summary>
        /// The current media is stopped before the preview url is awaited, so a slow lookup leaves
        /// silence rather than the old track. An empty url leaves playback stopped.
        /// A url that arrives after another track was chosen, or after a stop, is dropped.
        /// </summary>
        protected virtual async void Play()
        {
            GlobalMedia.Stop();
            var track = this.NowPlaying;
            var uri = await NowPlaying.GetPreviewUrl();
            if (!string.IsNullOrEmpty(uri) && track == this.NowPlaying)
            {
                GlobalMedia.SetSource(new Uri(uri), true, true);
                this.SetNowPlayingInfo();
                this.Resume();
                // LoadingState is entered after Resume, and OnMediaOpened later switches to
                // PlayingState.
                VisualStateManager.GoToState(this, LoadingState, true);
            }
        }

        private void HandleTrackPlay(object sender, RoutedEventArgs e)
        {
            Button pressedButton = sender as Button;
            if (pressedButton == null)
            {
                return;
            }

            // A sender that is not a Button, or a Tag that is not a Track, does nothing.
            Track track = pressedButton.Tag as Track;
            
            if (track != null)
            {
                this.GoToTrack(track);
            }
        }

        private void HandlePlay(object sender, RoutedEventArgs e)
        {
            if (GlobalMedia.CurrentState == Windows.UI.Xaml.Media.MediaElementState.Paused)
            {
                Resume();
            }
            else
            {
                // When the player is not paused, Play advances: on a freshly loaded queue it
                // starts the head, otherwise it moves to the following track.
                this.GoToNext();
            }
        }

        private void HandlePause(object sender, RoutedEventArgs e)
        {
            Pause();
        }

        private void HandlePrevious(object sender, RoutedEventArgs e)
        {
            this.GoToPrevious();
        }

        private void HandleNext(object sender, RoutedEventArgs e)
        {
            this.GoToNext();
        }

    }
}
