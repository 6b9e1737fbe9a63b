// Plain stand-in for the Windows Runtime (not available off Windows): the app's tile and badge.
// Each keeps what was done to it (how often it was cleared, whether the tile queue is on).
namespace Windows.UI.Notifications
{
    public static class TileUpdateManager
    {
        private static readonly TileUpdater application = new TileUpdater();

        public static TileUpdater CreateTileUpdaterForApplication()
        {
            return application;
        }
    }

    public sealed class TileUpdater
    {
        internal TileUpdater()
        {
        }

        /// <summary>Stand-in only: times the tile's notifications were removed.</summary>
        public int ClearCount { get; private set; }

        /// <summary>Stand-in only: whether the tile cycles through its last notifications.</summary>
        public bool IsNotificationQueueEnabled { get; private set; }

        public void Clear()
        {
            ClearCount++;
        }

        public void EnableNotificationQueue(bool enable)
        {
            IsNotificationQueueEnabled = enable;
        }
    }

    public static class BadgeUpdateManager
    {
        private static readonly BadgeUpdater application = new BadgeUpdater();

        public static BadgeUpdater CreateBadgeUpdaterForApplication()
        {
            return application;
        }
    }

    public sealed class BadgeUpdater
    {
        internal BadgeUpdater()
        {
        }

        /// <summary>Stand-in only: times the badge was removed.</summary>
        public int ClearCount { get; private set; }

        public void Clear()
        {
            ClearCount++;
        }
    }
}
