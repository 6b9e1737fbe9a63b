/*
 * Plays a radio station as a queue of tracks through the shared GlobalMedia element. It keeps the
 * buttons, the on-screen text and the system media control in step with that element. When the
 * item changes, playback stops, the queue is emptied, and LoadNewTracks asks the PlayableRadioItem
 * to fill its tracks. LoadNewTracks then enqueues them and calls GoToNext if nothing is playing.
 * GoToNext dequeues a track, sets the skip, buy and pause buttons from its IsSkipable flag, hands
 * it to Play, and requests more tracks when one is left. Base-class callbacks and the control's
 * own buttons lead into the same Pause, Resume, GoToNext and Stop calls.
 */
using Places.Framework.Model;
using Places.Framework.Model.Client;
using Places.Framework.Model.Radio;
using Places.Tapas.UI.Common;
using Places.Tapas.UI.Controls;
using Places.Tapas.UI.Model;
using System;
using System.Collections.Generic;

using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Media.Animation;
using Windows.UI.Xaml.Navigation;
using Places.Framework.BusinessLogic.Service;
using System.Threading.Tasks;
using Windows.UI.Xaml.Media.Imaging;
using Places.Framework.BusinessLogic.Radio;

namespace Places.Tapas.UI.UserControls
{
    public partial class RadioPlayer : PlayerBase
    {
        /// <summary>
        /// Creates the queue and wires the four buttons directly, while GlobalMedia state events
        /// are subscribed only while the control is loaded.
        /// </summary>
        public RadioPlayer()
        {
            this.InitializeComponent();
            TracksToPlay = new Queue<Track>();
            this.Loaded += RadioPlayer_Loaded;
            this.Unloaded += RadioPlayer_Unloaded;
            PlayButton.Click += HandlePlay;
            PauseButton.Click += HandlePause;
            SkipAheadButton.Click += HandleSkip;
            BuyButton.Click += HandleBuy;
        }

        /// <summary>
        /// Does nothing until the constructor has created the queue. Otherwise the old track is
        /// stopped and cleared from the display before the queue is emptied. LoadNewTracks then
        /// starts from an empty queue and, since the media is stopped, begins the new station's
        /// first track.
        /// </summary>
        protected override void OnItemChanged()
        {
            if (TracksToPlay != null)
            {
                Stop();
                NowPlaying = null;
                SetNowPlayingInfo();
                TracksToPlay.Clear();
                LoadNewTracks();
            }
        }

        protected override void OnPreviousTrackPressed()
        {

        }

        /// <summary>
        /// Tracks with IsSkipable false cannot be skipped, and with no current track there is
        /// nothing to skip from.
        /// </summary>
        protected override void OnNextTrackPressed()
        {
            if (NowPlaying == null || !NowPlaying.IsSkipable)
                return;

            GoToNext();
        }

        protected override void OnStopPressed()
        {
            Stop();
        }

        /// <summary>
        /// Pauses only when the media is not paused and allows pausing; in every other case,
        /// including a stopped or unpausable stream, it calls Resume.
        /// </summary>
        protected override void OnPlayPauseTogglePressed()
        {
            if (GlobalMedia.CurrentState != MediaElementState.Paused && GlobalMedia.CanPause)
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
            if (GlobalMedia.CurrentState != MediaElementState.Paused && GlobalMedia.CanPause)
            {
                Pause();
            }
        }

        protected override void OnPlayPressed()
        {
            if (GlobalMedia.CurrentState == MediaElementState.Paused)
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
            Stop();
        }
        /// <summary>
        /// At the end of a track the next queued one starts, or playback stops if the queue is
        /// empty.
        /// </summary>
        protected override void OnMediaEnded()
        {
            GoToNext();
        }
        /// <summary>
        /// Only the Playing state is reported to the system media control as playing; every other
        /// state, Paused and Buffering included, reports not playing.
        /// </summary>
        protected override void OnMediaStateChanged()
        {
            if (GlobalMedia.CurrentState == (MediaElementState.Playing))
            {
                Windows.Media.MediaControl.IsPlaying = true;
            }
            else
            {
                Windows.Media.MediaControl.IsPlaying = false;
            }
        }

        protected override void OnLogout()
        {

        }
        
        protected override void OnUpdateProgress()
        {
            PositionBar.Value = GlobalMedia.PositionPercent;
        }

        /// <summary>
        /// Subscribing on Loaded and removing the handler on Unloaded keeps GlobalMedia from
        /// calling into a control that is no longer shown.
        /// </summary>
        private void RadioPlayer_Loaded(object sender, RoutedEventArgs e)
        {
            GlobalMedia.StateChanged += HandleStateChanged;
        }

        private void RadioPlayer_Unloaded(object sender, RoutedEventArgs e)
        {
            GlobalMedia.StateChanged -= HandleStateChanged;
        }

        /// <summary>
        /// Play is shown only while paused, and Pause only while not paused with a skippable
        /// current track, so unskippable tracks never offer a pause button here.
        /// </summary>
        private void HandleStateChanged(object sender, EventArgs e)
        {
            PlayButton.Visibility = (GlobalMedia.CurrentState != MediaElementState.Paused) ? Visibility.Collapsed : Visibility.Visible;

            PauseButton.Visibility = (GlobalMedia.CurrentState != MediaElementState.Paused && NowPlaying != null && NowPlaying.IsSkipable) 
                                   ? Visibility.Visible
                                   : Visibility.Collapsed;
            
            SetNowPlayingInfo();
        }

        private void HandlePause(object sender, RoutedEventArgs e)
        {
            Pause();
        }

        private void HandlePlay(object sender, RoutedEventArgs e)
        {
            Resume();
        }

        /// <summary>
        /// Unlike OnNextTrackPressed, a missing current track does not block this: with NowPlaying
        /// null it still calls GoToNext.
        /// </summary>
        private void HandleSkip(object sender, RoutedEventArgs e)
        {
            if (NowPlaying != null && !NowPlaying.IsSkipable)
                return;

            GoToNext();
        }

        private void HandleBuy(object sender, RoutedEventArgs e)
        {
            if (NowPlaying != null && !NowPlaying.IsSkipable)
                return;

            Buy();
        }

        /// <summary>
        /// Stop sits in try and Begin in finally, so the Timer storyboard is started again even if
        /// Stop throws.
        /// </summary>
        private void HandleUpdateProgress(object sender, object e)
        {
            try
            {
                Timer.Stop();
            }
            finally
            {
                Timer.Begin();
            }
        }

        /// <summary>
        /// Example: with three tracks queued, a call dequeues and plays one, leaving two; the next
        /// call leaves one, which triggers LoadNewTracks so the queue is refilled before it runs
        /// dry. With an empty queue it stops instead.
        /// </summary>
        protected virtual void GoToNext()
        {
            if (TracksToPlay.Count > 0)
            {
                NowPlaying = TracksToPlay.Dequeue();

                // Unskippable tracks hide skip, buy and pause; any other track shows all three.
                if (NowPlaying != null && !NowPlaying.IsSkipable)
                {
                    SkipAheadButton.Visibility = Visibility.Collapsed;
                    BuyButton.Visibility = Visibility.Collapsed;
                    PauseButton.Visibility = Visibility.Collapsed;
                }
                else
                {
                    SkipAheadButton.Visibility = Visibility.Visible;
                    BuyButton.Visibility = Visibility.Visible;
                    PauseButton.Visibility = Visibility.Visible;
                }

                Play();
                if (TracksToPlay.Count == 1)
                    LoadNewTracks();
            }
            else
            {
                Stop();
            }
        }

        /// <summary>
        /// Stops the current source first, then sets the new stream, updates the displayed info and
        /// resumes. The Loading visual state holds until OnMediaOpened switches to Playing.
        /// </summary>
        protected virtual void Play()
        {
            GlobalMedia.Stop();
            GlobalMedia.SetSource(new Uri(NowPlaying.StreamingUrl), false, NowPlaying.IsSkipable);
            SetNowPlayingInfo();
            Resume();

            VisualStateManager.GoToState(this, LoadingState, true);
        }

        /// <summary>
        /// Builds a store search URL from the country, the locale and the current release title,
        /// and launches it. Any exception is caught and ignored, so a failed launch leaves playback
        /// as it was.
        /// </summary>
        protected virtual void Buy()
        {
            try
            {
                // The release title is escaped for the query.
                var url = string.Format("http://{0}?place=music&store={1}&locale={2}&oid_hash_arg_name_0=q&oid_hash_arg_value_0={3}&oid_hashSplitted=1",
                                        "musicstore.example/promo/searchProxy.do",
                                        Settings.Country,
                                        Settings.Locale,
                                        Uri.EscapeDataString(NowPlaying.ReleaseTitle ?? string.Empty));

                MetroBridgeUtility.LaunchUriAsync(url);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Upcoming tracks, appended to by LoadNewTracks and drained one at a time by GoToNext.
        /// </summary>
        private Queue<Track> TracksToPlay { get; set; }

        /// <summary>
        /// Track last handed to GlobalMedia; null after an item change until GoToNext dequeues one.
        /// </summary>
        private Track NowPlaying { get; set; }

        /// <summary>
        /// Clears the item's track list so that FillTracks supplies only new tracks, then appends
        /// them behind any tracks still waiting. If the item is not a PlayableRadioItem, nothing is
        /// queued.
        /// </summary>
        private async Task LoadNewTracks()
        {
            var radioPlayableItem = Item as PlayableRadioItem;
            if (radioPlayableItem != null)
            {
                if (radioPlayableItem.Tracks != null)
                    radioPlayableItem.Tracks.Clear();

                await radioPlayableItem.FillTracks();

                // A refill for a station that is no longer the current item is dropped.
                if (Item != radioPlayableItem)
                    return;

                foreach (var track in radioPlayableItem.Tracks)
                    TracksToPlay.Enqueue(track);
            }

            // A refill during playback only extends the queue. GoToNext runs only when the media
            // is stopped or closed, which starts the first track or, with an empty queue, stops.
            if (GlobalMedia.CurrentState == MediaElementState.Stopped || GlobalMedia.CurrentState == MediaElementState.Closed)
                GoToNext();
        }


        /// <summary>
        /// Pushes the current track to GlobalMedia and to the on-screen text and cover image, with
        /// the release line showing the station name. With no track only the three texts are
        /// cleared, and the image and GlobalMedia metadata keep their old values.
        /// </summary>
        private void SetNowPlayingInfo()
        {
            if (NowPlaying != null)
            {
                GlobalMedia.AlbumArt = NowPlaying.ImageHqUrl;
                GlobalMedia.TrackName = NowPlaying.Name;
                GlobalMedia.ArtistName = NowPlaying.ArtistName;

                ArtistTrack.Text = NowPlaying.ArtistName;
                ReleaseTrack.Text = NowPlaying.StationName;
                PlayingTrack.Text = NowPlaying.Name;
                TrackImage.Source = new BitmapImage(new Uri(NowPlaying.ImageHqUrl, UriKind.RelativeOrAbsolute));
            }
            else
                ArtistTrack.Text = ReleaseTrack.Text = PlayingTrack.Text = string.Empty;
        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            MetroBridgeUtility.LaunchUriAsync(Constants.GetProxyUrl("aupeo", true));
        }
    }
}
