// The README's start: does the host's part for the Places Tapas code and no more. It points the
// settings at this machine (the stub server of stubs/PlacesServer), shows the home hub built by the
// app's DataService, runs NotificationTileTask as the system would, and delivers the raw push
// payload given on the command line to ClearTileAndBadgeTask. Tile and badge come from the
// Windows stand-in (stubs/Windows).
using System;
using System.Linq;
using System.Threading.Tasks;
using Places.Framework.Model.Client;
using Places.Notifications.Automations;
using Places.Oobe.Automations;
using Places.Tapas.UI.Model;
using Windows.ApplicationModel.Background;
using Windows.Networking.PushNotifications;
using Windows.UI.Notifications;

namespace PlacesStart
{
    public static class Program
    {
        public static async Task<int> Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: PlacesStart <raw push payload>   (ClearTile, ClearBadge, ClearTileAndBadge, ClearTileAndInitialize)");
                return 2;
            }

            Settings.Host = "localhost";
            Settings.NotificationUrl = "http://localhost:9090/";

            Console.WriteLine("Home hub (DataService.GetChannelsForHome):");
            foreach (ChannelGroup<Places.Framework.Model.Channel> group in await new DataService().GetChannelsForHome())
            {
                Console.WriteLine("  {0} [{1}]: {2}", group.GroupName, group.Place, String.Join(", ", group.Select(c => c.Name)));
            }

            TileUpdater tile = TileUpdateManager.CreateTileUpdaterForApplication();
            BadgeUpdater badge = BadgeUpdateManager.CreateBadgeUpdaterForApplication();

            await new BackgroundTaskInstance(null).RunAsync(new NotificationTileTask());
            UrlData channel = Settings.NotificationData;
            Console.WriteLine("NotificationTileTask: {0}; tile queue {1}",
                channel == null ? "offline, no channel opened" : String.Format("channel {0} subscribed at {1}NotificationService.svc (country {2}), renew after {3:yyyy-MM-dd HH:mm}", channel.Url, Settings.NotificationUrl, Settings.Country, channel.Renewed),
                tile.IsNotificationQueueEnabled ? "on" : "off");

            int tileCleared = tile.ClearCount, badgeCleared = badge.ClearCount;
            await new BackgroundTaskInstance(new RawNotification(args[0])).RunAsync(new ClearTileAndBadgeTask());
            Console.WriteLine("Raw push \"{0}\" to ClearTileAndBadgeTask: tile {1}, badge {2}", args[0],
                tile.ClearCount > tileCleared ? "cleared" : "unchanged", badge.ClearCount > badgeCleared ? "cleared" : "unchanged");
            return 0;
        }
    }
}
