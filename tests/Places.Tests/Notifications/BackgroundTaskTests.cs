/*
 * Runs two notification background pieces against the stubs: the tile task under both connectivity
 * states, and the registration of the raw-push task. The tile test starts from a disabled queue
 * and no stored channel. It counts the server's subscriptions before the run and compares the
 * count afterwards, so only posts from this run are counted. The Country setting is saved
 * beforehand and restored through ChannelManagerTests.Restore, so whatever the run stores does not
 * carry over.
 */
using System.Linq;
using System.Threading.Tasks;
using Places.Framework.Model.Client;
using Places.Notifications.Automations;
using Places.Oobe.Automations;
using Places.Server;
using Places.Tapas.UI.Notifications;
using Windows.ApplicationModel.Background;
using Windows.Networking.Connectivity;
using Windows.Storage;
using Windows.UI.Notifications;
using Xunit;

namespace Places.Tests.Notifications
{
    [Collection("Places")]
    public class BackgroundTaskTests
    {
        /// <summary>N2: the tile task subscribes a channel when online, and turns the tile queue on either way.</summary>
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public async Task TileTask_OpensTheChannelOnlineAndTurnsTheQueueOn(bool online)
        {
            TileUpdater tile = TileUpdateManager.CreateTileUpdaterForApplication();
            tile.EnableNotificationQueue(false);
            Settings.NotificationData = null;
            int posted = PlacesServer.Subscriptions.Count;
            // This may be null when no country is stored; Restore then removes the key again.
            object country = ApplicationData.Current.LocalSettings.Values["Country"];

            // The level is forced for this run only and set back to null in finally, even if the
            // task throws.
            NetworkInformation.ConnectivityLevel = online ? NetworkConnectivityLevel.InternetAccess : NetworkConnectivityLevel.None;
            try
            {
                await new BackgroundTaskInstance(null).RunAsync(new NotificationTileTask());
            }
            finally
            {
                NetworkInformation.ConnectivityLevel = null;
            }

            Assert.True(tile.IsNotificationQueueEnabled);
            // Online gives exactly one new subscription and a stored channel. Offline gives none
            // and NotificationData stays null, yet the queue is enabled in both cases.
            Assert.Equal(online ? 1 : 0, PlacesServer.Subscriptions.Count - posted);
            Assert.Equal(online, Settings.NotificationData != null);
            ChannelManagerTests.Restore("Country", country);
        }

        /// <summary>N4: the raw-push task is registered once, on a push trigger, naming the task class that exists.</summary>
        [Fact]
        public void RawTaskInitialize_RegistersClearTileAndBadgeTaskOnce()
        {
            // Calling it twice checks that a second call adds no duplicate: Assert.Single fails if
            // two registrations carry the name.
            new ToastAndRawNotificationManagement().RawBackgroundTaskInitialize();
            new ToastAndRawNotificationManagement().RawBackgroundTaskInitialize();

            var task = (BackgroundTaskRegistration)Assert.Single(BackgroundTaskRegistration.AllTasks.Values,
                registration => registration.Name == Constants.RawNotificationBackgroundTaskName);
            Assert.IsType<PushNotificationTrigger>(task.Trigger);
            // TaskEntryPoint is a type name held as a string. Resolving it in the assembly of
            // ClearTileAndBadgeTask must give that very type.
            Assert.Equal(typeof(ClearTileAndBadgeTask), typeof(ClearTileAndBadgeTask).Assembly.GetType(task.TaskEntryPoint));
        }
    }
}
