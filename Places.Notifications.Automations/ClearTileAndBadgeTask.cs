/*
 * Runs when a raw push notification arrives and clears the app's live tile, its badge, or both,
 * depending on the exact text content of the notification.
 */
using Windows.UI.Notifications;
using Windows.ApplicationModel.Background;
using Windows.Networking.PushNotifications;

namespace Places.Notifications.Automations
{
    public sealed class ClearTileAndBadgeTask : IBackgroundTask
    {
        /// <summary>
        /// The task must be registered with a push notification trigger, because the trigger
        /// details are cast directly to RawNotification.
        /// </summary>
        public void Run(IBackgroundTaskInstance taskInstance)
        {
            // get raw notification object from trigger detail
            RawNotification notification = (RawNotification)taskInstance.TriggerDetails;

            // check for special message for clearing tile
            switch (notification.Content)
            {
                // Matching is exact and case-sensitive, so content such as "cleartile" falls
                // through to the default case.
                case "ClearTile":
                    TileUpdateManager.CreateTileUpdaterForApplication().Clear();
                    break;

                case "ClearBadge":
                    BadgeUpdateManager.CreateBadgeUpdaterForApplication().Clear();
                    break;

                case "ClearTileAndBadge":
                    TileUpdateManager.CreateTileUpdaterForApplication().Clear();
                    BadgeUpdateManager.CreateBadgeUpdaterForApplication().Clear();
                    break;

                // Clears only the tile, just as the ClearTile case does.
                case "ClearTileAndInitialize":
                    TileUpdateManager.CreateTileUpdaterForApplication().Clear();
                    break;

                // Unrecognised or null content leaves both tile and badge unchanged.
                default:
                    break;
            }
        }
    }
}
