using Places.Tapas.UI.Common;
using Windows.UI.Xaml.Controls;

namespace Places.Tapas.UI.Notifications
{
    /// <summary>
    /// The part of ToastAndRawNotificationManagement that needs the app's frame.
    /// </summary>
    public static class ToastAndRawNotificationManagementExtension
    {
        /// <summary>
        /// A toast's launch argument is an app link (tapas://[page]/?...); the frame opens it.
        /// </summary>
        public static void LaunchedFromToast(this ToastAndRawNotificationManagement management, Frame frame, string arguments)
        {
            frame.Navigate(arguments);
        }
    }
}
