/*
 * Feeds ClearTileAndBadgeTask one raw push payload per case. It reads the ClearCount of the tile
 * and the badge before and after the run, so clears from earlier tests do not count. The
 * differences show what each payload cleared.
 */
using System.Threading.Tasks;
using Places.Notifications.Automations;
using Windows.ApplicationModel.Background;
using Windows.Networking.PushNotifications;
using Windows.UI.Notifications;
using Xunit;

namespace Places.Tests.Notifications
{
    /// <summary>N1: a raw push clears the tile and/or the badge; any other payload changes nothing.</summary>
    [Collection("Places")]
    public class RawPushTests
    {
        /// <summary>
        /// Matching is case-sensitive in these cases: "cleartile" clears nothing, while
        /// ClearTileAndInitialize clears only the tile.
        /// </summary>
        [Theory]
        [InlineData("ClearTile", 1, 0)]
        [InlineData("ClearBadge", 0, 1)]
        [InlineData("ClearTileAndBadge", 1, 1)]
        [InlineData("ClearTileAndInitialize", 1, 0)]
        [InlineData("cleartile", 0, 0)]
        public async Task RawPush_ClearsWhatThePayloadNames(string payload, int tileCleared, int badgeCleared)
        {
            TileUpdater tile = TileUpdateManager.CreateTileUpdaterForApplication();
            BadgeUpdater badge = BadgeUpdateManager.CreateBadgeUpdaterForApplication();
            int tileBefore = tile.ClearCount, badgeBefore = badge.ClearCount;

            await new BackgroundTaskInstance(new RawNotification(payload)).RunAsync(new ClearTileAndBadgeTask());

            Assert.Equal(tileCleared, tile.ClearCount - tileBefore);
            Assert.Equal(badgeCleared, badge.ClearCount - badgeBefore);
        }
    }
}
