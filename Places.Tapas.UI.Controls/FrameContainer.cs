/*
 * Templated root control whose template supplies a MediaElement for app-wide playback. After
 * OnApplyTemplate finds that part, it forwards the element's open, fail, end and state-change
 * events as its own argument-less events, and its source, play, pause and stop calls pass through.
 * Before then, or without the part, those calls do nothing. Current locates the instance as the
 * window's root content.
 */
using System;
using Windows.ApplicationModel;
using Windows.Foundation;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Media;

namespace Places.Tapas.UI.Controls
{
    [TemplatePart(Name = MediaElementElementName, Type = typeof(MediaElement))]
    public sealed class FrameContainer : ContentControl
    {
        const string MediaElementElementName = "MediaElementElement";

        internal event EventHandler MediaOpened;
        internal event EventHandler MediaFailed;
        internal event EventHandler MediaEnded;
        internal event EventHandler CurrentStateChanged;

        private MediaElement Media { get; set; }

        /// <summary>
        /// Duration is reported only while Playing or Opening; any other state, including Paused,
        /// gives zero.
        /// </summary>
        public Duration CurrentTrackDuration
        {
            get
            {
                if (CurrentState == MediaElementState.Playing || CurrentState == MediaElementState.Opening)
                {
                    return Media.NaturalDuration;
                }
                return new Duration(TimeSpan.Zero);
            }
        }        

        /// <summary>
        /// In the designer a new instance is returned. At run time, anything other than a
        /// FrameContainer as Window.Current.Content throws.
        /// </summary>
        public static FrameContainer Current
        {
            get
            {
                FrameContainer container = null;
                if (DesignMode.DesignModeEnabled)
                {
                    container = new FrameContainer();
                }
                else
                {
                    container = Window.Current.Content as FrameContainer;
                }
                if (container == null)
                {
                    throw new Exception("Current layout does not have a FrameContainer");
                }
                return container;
            }
        }

        public FrameContainer()
        {
            // Ties the control to its default style, whose template is searched for the
            // MediaElementElement part.
            this.DefaultStyleKey = typeof(FrameContainer);
        }

        protected override void OnApplyTemplate()
        {
            // A missing or non-MediaElement part leaves Media null, which the members below treat
            // as closed, unable to pause and inert.
            Media = GetTemplateChild(MediaElementElementName) as MediaElement;
            if (Media != null)
            {
                Media.MediaEnded += Media_MediaEnded;
                Media.MediaFailed += Media_MediaFailed;
                Media.MediaOpened += Media_MediaOpened;
                Media.CurrentStateChanged += Media_CurrentStateChanged;
            }
            base.OnApplyTemplate();           
        }

        void Media_MediaOpened(object sender, RoutedEventArgs e)
        {
            if (MediaOpened != null)
            {
                MediaOpened(this, EventArgs.Empty);   
            }
        }

        /// <summary>
        /// The exception details in e are not passed on; listeners only learn that the media
        /// failed.
        /// </summary>
        void Media_MediaFailed(object sender, ExceptionRoutedEventArgs e)
        {
            if (MediaFailed != null)
	        {
                MediaFailed(this, EventArgs.Empty); 
	        }
        }

        void Media_MediaEnded(object sender, RoutedEventArgs e)
        {
            if (MediaEnded != null)
	        {
                MediaEnded(this, EventArgs.Empty); 
	        }
        }

        void Media_CurrentStateChanged(object sender, RoutedEventArgs e)
        {
            if (CurrentStateChanged != null)
            {
                CurrentStateChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Without a MediaElement the state reads as Closed.
        /// </summary>
        internal MediaElementState CurrentState
        {
            get {
                if (Media != null)
                {
                    return Media.CurrentState;
                }
                return MediaElementState.Closed;
            }
        }

        internal bool CanPause
        {
            get
            {
                return (Media != null && Media.CanPause);
            }
        }

        /// <summary>
        /// Skip flags are only recorded by SetSource, and only once a MediaElement exists.
        /// </summary>
        internal bool CanSkipBack
        {
            get;
            private set;
        }

        internal bool IsSkipable
        {
            get;
            private set;
        }

        /// <summary>
        /// Both flags default to true; they describe the new source and are kept for callers to
        /// consult.
        /// </summary>
        internal void SetSource(Uri sourceUri, bool canSkipBack = true, bool isSkipable = true)
        {
            if (Media != null)
            {
                this.CanSkipBack = canSkipBack;
                this.IsSkipable = isSkipable;
                Media.Source = sourceUri;
            }

        }

        internal void Play()
        {
            if (Media != null)
            {
                Media.Play();
            }
        }

        internal void Pause()
        {
            if (Media != null)
            {
                Media.Pause();
            }
        }

        internal void Stop()
        {
            if (Media != null)
            {
                Media.Stop();
            }
        }

        /// <summary>
        /// Needs the template applied, since Media is read directly. Example: 30 s into a 120 s
        /// track gives 30 * 100 / 120 = 25.
        /// </summary>
        internal double PositionPercent
        {
            get
            {
                if (Media.CurrentState == MediaElementState.Playing || Media.CurrentState == MediaElementState.Paused)
                {
                    var position = Media.Position;
                    return (position.TotalSeconds * 100) / Media.NaturalDuration.TimeSpan.TotalSeconds;
                }
                return 0;
            }
        }
    }
}
