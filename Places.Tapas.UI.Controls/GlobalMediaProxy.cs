/*
 * Reports whether GlobalMedia's state is active.
 */
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Media;

namespace Places.Tapas.UI.Controls
{
    public class GlobalMediaProxy : DependencyObject
    {
        public GlobalMediaProxy()
        {
        }

        /// <summary>
        /// Any state other than Closed or Stopped counts, so Paused, Opening and Buffering read as
        /// playing too.
        /// </summary>
        public bool IsPlaying
        {
            get
            {
                return GlobalMedia.CurrentState != MediaElementState.Closed && GlobalMedia.CurrentState != MediaElementState.Stopped;
            }
        }
    }
}
