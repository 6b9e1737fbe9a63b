/*
 * An abstract base for media player controls that share one GlobalMedia player. The constructor
 * creates a 100 ms timer whose ticks call OnUpdateProgress. It also hands this instance's handlers
 * to GlobalMedia.SetOwner, so transport buttons and media events reach the subclass. Pause, Resume
 * and Stop keep the timer, the visual state and GlobalMedia in step.
 */
using Places.Tapas.UI.Controls;
using System;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;

namespace Places.Tapas.UI.UserControls
{
    public abstract class PlayerBase : UserControl
    {
        //States
        protected const string PlayingState = "Playing";
        protected const string PausedState = "Paused";
        protected const string LoadingState = "Loading";

        /// <summary>
        /// The change callback runs OnItemChanged on the owning control each time Item gets a new
        /// value. The default value is null.
        /// </summary>
        public static readonly DependencyProperty ItemProperty =
            DependencyProperty.Register("Item", typeof(object), typeof(PlayerBase),
            new PropertyMetadata(null, (s, e) => ((PlayerBase)s).OnItemChanged()));

        //The timer that updates the player.
        protected DispatcherTimer Timer { get; private set; }

        public PlayerBase()
        {
            //Init the timer
            this.Timer = new DispatcherTimer();
            this.Timer.Tick += Timer_Tick;
            // At 100 ms, progress is refreshed about ten times a second while the timer runs.
            this.Timer.Interval = TimeSpan.FromMilliseconds(100);

            //Setup the globalMedia.
            GlobalMedia.SetOwner(Dispatcher,
                OnPlayPressed,
                OnPlayPauseTogglePressed,
                OnPausePressed,
                OnPreviousTrackPressed,
                OnNextTrackPressed,
                OnStopPressed,
                OnMediaOpened,
                OnMediaFailed,
                OnMediaEnded,
                OnMediaStateChanged,
                OnLogout);
        }

        public object Item
        {
            get { return GetValue(ItemProperty); }
            set { SetValue(ItemProperty, value); }
        }

        //These should transport control the actual GlobalMedia messages.
        protected abstract void OnPreviousTrackPressed();
        protected abstract void OnNextTrackPressed();
        protected abstract void OnStopPressed();
        protected abstract void OnPlayPauseTogglePressed();
        protected abstract void OnPausePressed();
        protected abstract void OnPlayPressed();
        /// <summary>
        /// The default does nothing. Subclasses override it to react when Item changes.
        /// </summary>
        protected virtual void OnItemChanged()
        {

        }


        private void Timer_Tick(object sender, object e)
        {
            this.OnUpdateProgress();
        }
        protected virtual void Pause()
        {
            // When GlobalMedia cannot pause, nothing happens: the timer keeps ticking and the
            // visual state stays as it was.
            if (GlobalMedia.CanPause)
            {
                this.Timer.Stop();
                VisualStateManager.GoToState(this, PlayerBase.PausedState, false);
                GlobalMedia.Pause();
            }
        }
        protected virtual void Resume()
        {
            // Resume does no capability check. It always restarts the timer and enters the Playing
            // state.
            this.Timer.Start();
            VisualStateManager.GoToState(this, PlayerBase.PlayingState, false);
            GlobalMedia.Play();
        }
        protected virtual void Stop()
        {
            this.Timer.Stop();
            // Stopping reuses the Paused visual state, so the UI does not tell stopped apart from
            // paused. Pause, Resume and Stop never enter LoadingState.
            VisualStateManager.GoToState(this, PlayerBase.PausedState, false);
            GlobalMedia.Stop();
        }

        //Actions that should effect the UI; updating things like time.
        protected abstract void OnMediaOpened();
        protected abstract void OnMediaFailed();
        protected abstract void OnMediaEnded();
        protected abstract void OnMediaStateChanged();
        protected abstract void OnLogout();

        /// <summary>
        /// Called on every timer tick, so it runs only between Resume and the next Pause or Stop.
        /// </summary>
        protected abstract void OnUpdateProgress();
    }
}
