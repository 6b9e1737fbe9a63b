using System;
using Windows.ApplicationModel.Background;
using Windows.Storage;
using Windows.UI.Notifications;
using Places.Tapas.UI.Common.Net;
using Places.Tapas.UI.Notifications;

namespace Places.Oobe.Automations
{
    public sealed class NotificationTileTask : IBackgroundTask
    {
        public async void Run(IBackgroundTaskInstance taskInstance)
        {
            // The deferral keeps the task alive past the first await; without it the system may
            // end the task before the channel opens. A channel that fails to open is tried again on
            // the next run, and Complete is still reached.
            BackgroundTaskDeferral deferral = taskInstance.GetDeferral();
            if (Utils.HasInternetAccess())
            {
                string channelServiceUrl = ApplicationData.Current.LocalSettings.Values["NotificationUrl"] as string;
                // A missing setting or a non-string value gives null, so the default address is
                // used.
                if (string.IsNullOrEmpty(channelServiceUrl))
                {
                    channelServiceUrl = "http://notifications.example/";
                }
                try
                {
                    await ChannelManager.OpenChannel(channelServiceUrl + "NotificationService.svc");
                }
                catch (Exception)
                {
                }
            }
            // Runs even when offline.
            TileUpdateManager.CreateTileUpdaterForApplication().EnableNotificationQueue(enable: true);
            deferral.Complete();
        }
    }
}
