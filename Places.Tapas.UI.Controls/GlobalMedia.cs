/*
 * Connects the system media keys, which MediaControl reports, and playback events from
 * FrameContainer.Current to a single owner registered through SetOwner. It also forwards playback
 * commands and state reads from that owner to FrameContainer.Current. The static constructor hooks
 * all these events once, the first time any member of the class is used. The owner's callbacks are
 * kept in static properties, and most of them are posted to the owner's CoreDispatcher when a key
 * or event arrives; the logout callback runs directly. SetOwner must supply a dispatcher before
 * any non-null callback can fire, and ClearOwner makes every handler skip its callback.
 */
using System;
using Windows.Media;
using Places.Tapas.UI.Common;
using Windows.UI.Xaml.Media;
using Windows.UI.Core;

namespace Places.Tapas.UI.Controls
{
    /// <summary>
    /// Provides info and control between the PC Media keys (MediaControl) and the PlayerFramework.MediaPlayer object
    /// </summary>
    public static class GlobalMedia
    {
        #region Members

        #region Fields

        #endregion

        #region Properties

        #endregion

        #region Construction

        /// <summary>
        /// Runs once per app domain, before the first access to any GlobalMedia member, so key
        /// handling starts as soon as anything touches this class. The handlers stay attached for
        /// the life of the process.
        /// </summary>
        static GlobalMedia()
        {
            MediaControl.PlayPressed +=MediaControl_PlayPressed;
            MediaControl.PausePressed +=MediaControl_PausePressed;
            MediaControl.PlayPauseTogglePressed += MediaControl_PlayPauseTogglePressed;
            MediaControl.PreviousTrackPressed += MediaControl_PreviousTrackPressed;
            MediaControl.NextTrackPressed += MediaControl_NextTrackPressed;
            MediaControl.StopPressed += MediaControl_StopPressed;
            MediaControl.FastForwardPressed += MediaControl_FastForwardPressed;
            MediaControl.RewindPressed += MediaControl_RewindPressed;
            MediaControl.ChannelDownPressed += MediaControl_ChannelDownPressed;
            MediaControl.ChannelUpPressed += MediaControl_ChannelUpPressed;

            // Added only here, so logout is watched from first use onward.
            SessionManager.Current.PropertyChanged += Current_PropertyChanged;

            // If the container does not exist yet, its media events are not hooked at this point
            // and stay unhooked until UpdateFrameContainerEvents is called after it is created.
            if (FrameContainer.Current != null)
            {
                // Subscribe to Events we care about.
                FrameContainer.Current.MediaOpened += Media_MediaOpened;
                FrameContainer.Current.MediaFailed += Media_MediaFailed;
                FrameContainer.Current.MediaEnded += Media_MediaEnded;
                FrameContainer.Current.CurrentStateChanged += Current_CurrentStateChanged;
            }
        }

        /// <summary>
        /// Reacts only to a change of IsLogged that leaves the session logged out; a change to
        /// logged in, or to any other property, is ignored.
        /// </summary>
        private static void Current_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsLogged" && !SessionManager.Current.IsLogged)
            {
                // Unlike the key and media handlers, this calls the owner's callback at once on
                // the thread that raised PropertyChanged, without going through Dispatcher.
                if (OnLogoutCallback != null)
                    OnLogoutCallback();
            }
        }

        /// <summary>
        /// Hooks the media events of whatever FrameContainer.Current holds at the time of the call.
        /// It lets a container created after the static constructor, or a replaced one, report
        /// opened, failed, ended and state changes here. Handlers are added without first removing
        /// any.
        /// </summary>
        public static void UpdateFrameContainerEvents()
        {
            if (FrameContainer.Current != null)
            {
                // Subscribe to Events we care about.
                FrameContainer.Current.MediaOpened += Media_MediaOpened;
                FrameContainer.Current.MediaFailed += Media_MediaFailed;
                FrameContainer.Current.MediaEnded += Media_MediaEnded;
                FrameContainer.Current.CurrentStateChanged += Current_CurrentStateChanged;
            }
        }

        #endregion
        #endregion
        #region Callbacks

        #region Helpers
        /// <summary>
        /// UI dispatcher of the current owner; every posted callback runs through it, so it must be
        /// non-null whenever any posted callback is set.
        /// </summary>
        private static CoreDispatcher Dispatcher { get; set; }
        private static Action OnPlayCallback { get; set; }
        private static Action OnTogglePlayCallback { get; set; }
        private static Action OnPauseCallback { get; set; }
        private static Action OnPreviousCallback { get; set; }
        private static Action OnNextCallback { get; set; }
        private static Action OnStopCallback { get; set; }
        private static Action OnMediaOpenedCallback { get; set; }
        private static Action OnMediaFailedCallback { get; set; }
        private static Action OnMediaEndedCallback { get; set; }
        private static Action OnMediaStateChangedCallback { get; set; }
        private static Action OnLogoutCallback { get; set; }
        #endregion

        #region Events

        /// <summary>
        /// Raised directly from Current_CurrentStateChanged with a null sender, on the thread the
        /// container raised its event on, before the owner's callback is posted.
        /// </summary>
        public static event EventHandler StateChanged;
        #endregion

        /// <summary>
        /// Passes null for the dispatcher and all eleven callbacks, so every handler's null check
        /// fails and nothing more is posted or called.
        /// </summary>
        public static void ClearOwner()
        {
            SetOwner(null, null, null, null, null, null, null, null, null, null, null, null);
        }

        /// <summary>
        /// Replaces the previous owner's dispatcher and all of its callbacks in one call, so only
        /// one owner is served at a time. A null argument turns off just that key or event for the
        /// new owner.
        /// </summary>
        public static void SetOwner(CoreDispatcher dispatcher, Action onPlay, Action onTogglePlay, Action onPause,
            Action onPrevious, Action onNext, Action onStop, Action onMediaOpened, Action onMediaFailed, Action onMediaEnded,
            Action onMediaStateChanged, Action onLogout)
        {
            Dispatcher = dispatcher;
            OnPlayCallback = onPlay;
            OnPauseCallback = onPause;
            OnTogglePlayCallback = onTogglePlay;
            OnPauseCallback = onPause;
            OnPreviousCallback = onPrevious;
            OnNextCallback = onNext;
            OnStopCallback = onStop;
            OnMediaOpenedCallback = onMediaOpened;
            OnMediaFailedCallback = onMediaFailed;
            OnMediaEndedCallback = onMediaEnded;
            OnMediaStateChangedCallback = onMediaStateChanged;
            OnLogoutCallback = onLogout;
        }

        #endregion
        
        #region Properties and PlayerFramework passthroughs 
        
        /// <summary>
        /// This and the other passthroughs read FrameContainer.Current with no null check, so they
        /// require the container to exist.
        /// </summary>
        public static MediaElementState CurrentState
        {
            get
            {
                return FrameContainer.Current.CurrentState;
            }
        }

        public static bool CanPause
        {
            get { return FrameContainer.Current.CanPause; }
        }

        public static bool CanSkipBack
        {
            get { return FrameContainer.Current.CanSkipBack; }
        }

        public static bool IsSkipable
        {
            get { return FrameContainer.Current.IsSkipable; }
        }

        #endregion
        #region Media Keys, MediaControl, SMTC

        public static String TrackName
        {
            get
            {
                return MediaControl.TrackName;
            }
            set
            {
                MediaControl.TrackName = value;
            }
        }

        public static String ArtistName
        {
            get
            {
                return MediaControl.ArtistName;
            }
            set
            {
                MediaControl.ArtistName = value;
            }
        }

        /// <summary>
        /// Stored only in this auto-property; unlike TrackName and ArtistName it is not passed on
        /// to MediaControl.
        /// </summary>
        public static String AlbumArt
        {
            get;
            set;
        }

        #endregion 
        #region PlayerFramework Passthrough Functions

        /// <summary>
        /// By default the new source allows both skipping back and skipping. Passing false lets the
        /// container refuse those actions for this item, and CanSkipBack and IsSkipable then report
        /// that.
        /// </summary>
        public static void SetSource(Uri sourceUri, bool canSkipBack = true, bool isSkipable =  true)
        {
            FrameContainer.Current.SetSource(sourceUri, canSkipBack, isSkipable);            
        }


        public static void Play()
        {
            FrameContainer.Current.Play();
        }

        public static void Pause()
        {
            FrameContainer.Current.Pause();
        }

        public static void Stop()
        {
            FrameContainer.Current.Stop();
        }

        /// <summary>
        /// Reuses the key handler with null arguments, so a code-driven "next" takes the same path
        /// as the hardware key: the owner's callback is posted to its dispatcher and not run
        /// inline.
        /// </summary>
        public static void Next()
        {
            MediaControl_NextTrackPressed(null, null);
        }

        /// <summary>
        /// Same as Next but for the previous-track callback; nothing happens if no owner has set
        /// one.
        /// </summary>
        public static void Previous()
        {
            MediaControl_PreviousTrackPressed(null, null);
        }
        #endregion

        #region Event Handlers
        #region PC Media/Window Event Handlers

        /// <summary>
        /// Channel up, channel down, rewind and fast-forward are subscribed in the static
        /// constructor, but these empty handlers ignore the presses.
        /// </summary>
        static void MediaControl_ChannelUpPressed(object sender, object e)
        {

        }

        static void MediaControl_ChannelDownPressed(object sender, object e)
        {

        }

        static void MediaControl_RewindPressed(object sender, object e)
        {

        }

        static void MediaControl_FastForwardPressed(object sender, object e)
        {

        }

        static void MediaControl_StopPressed(object sender, object e)
        {
            if (OnStopCallback != null)
            {
                // Posted to the owner's dispatcher so the callback runs on that owner's UI thread.
                // RunAsync is not awaited, so this handler returns before the callback has run.
                // The callback is read again when the work item runs, so one cleared meanwhile is skipped.
                Dispatcher.RunAsync(CoreDispatcherPriority.Normal, () => { if (OnStopCallback != null) OnStopCallback(); });
            }
        }

        /// <summary>
        /// Uses the same check-then-post pattern as the Stop handler. Previous() also reaches this
        /// handler, so both hardware and code requests end up in the owner's callback.
        /// </summary>
        static void MediaControl_PreviousTrackPressed(object sender, object e)
        {
            if (OnPreviousCallback != null)
            {
                Dispatcher.RunAsync(CoreDispatcherPriority.Normal, () => { if (OnPreviousCallback != null) OnPreviousCallback(); });
            }
        }

        static void MediaControl_NextTrackPressed(object sender, object e)
        {
            if (OnNextCallback != null)
            {
                Dispatcher.RunAsync(CoreDispatcherPriority.Normal, () => { if (OnNextCallback != null) OnNextCallback(); });
            }
        }

        /// <summary>
        /// A single toggle key is left to the owner to decide: OnTogglePlayCallback chooses between
        /// play and pause, and this class does not inspect CurrentState here.
        /// </summary>
        static void MediaControl_PlayPauseTogglePressed(object sender, object e)
        {
            if (OnTogglePlayCallback != null)
            {
                Dispatcher.RunAsync(CoreDispatcherPriority.Normal, () => { if (OnTogglePlayCallback != null) OnTogglePlayCallback(); });
            }
        }

        static void MediaControl_PausePressed(object sender, object e)
        {
            if (OnPauseCallback != null)
            {
                Dispatcher.RunAsync(CoreDispatcherPriority.Normal, () => { if (OnPauseCallback != null) OnPauseCallback(); });
            }
        }

        static void MediaControl_PlayPressed(object sender, object e)
        {
            if (OnPlayCallback != null)
            {
                Dispatcher.RunAsync(CoreDispatcherPriority.Normal, () => { if (OnPlayCallback != null) OnPlayCallback(); });
            }
        }

        #endregion

        #region FrameContainer Event Handlers

        /// <summary>
        /// The media handlers pass no event details to the owner. The callbacks take no arguments,
        /// so the owner has to query CurrentState or other passthroughs if it needs more.
        /// </summary>
        static void Media_MediaOpened(object sender, EventArgs e)
        {
            if (OnMediaOpenedCallback != null)
            {
                Dispatcher.RunAsync(CoreDispatcherPriority.Normal, () => { if (OnMediaOpenedCallback != null) OnMediaOpenedCallback(); });
            }
        }

        static void Media_MediaFailed(object sender, EventArgs e)
        {
            if (OnMediaFailedCallback != null)
            {
                Dispatcher.RunAsync(CoreDispatcherPriority.Normal, () => { if (OnMediaFailedCallback != null) OnMediaFailedCallback(); });
            }
        }

        static void Media_MediaEnded(object sender, EventArgs e)
        {
            if (OnMediaEndedCallback != null)
            {
                Dispatcher.RunAsync(CoreDispatcherPriority.Normal, () => { if (OnMediaEndedCallback != null) OnMediaEndedCallback(); });
            }
        }

        /// <summary>
        /// State changes reach listeners two ways. StateChanged subscribers are notified
        /// synchronously first. The owner's callback is then queued on its dispatcher, so it runs
        /// after them.
        /// </summary>
        static void Current_CurrentStateChanged(object sender, EventArgs e)
        {
            if (StateChanged != null)
                StateChanged(null, EventArgs.Empty);

            if (OnMediaStateChangedCallback != null)
            {
                Dispatcher.RunAsync(CoreDispatcherPriority.Normal, () => { if (OnMediaStateChangedCallback != null) OnMediaStateChangedCallback(); });
            }
        }

        /// <summary>
        /// Read from the container each time and not cached here, so the value is current even
        /// between state-change events.
        /// </summary>
        public static double PositionPercent
        {
            get { return FrameContainer.Current.PositionPercent; }
        }
        #endregion

        #endregion 
    }
}
