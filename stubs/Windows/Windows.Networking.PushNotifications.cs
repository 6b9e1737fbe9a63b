// Plain stand-in for the Windows Runtime (not available off Windows): push notification channels
// and raw pushes. The channel the system hands out is a local one on this machine, and stays the
// app's channel until it expires (30 days, as on the platform).
using System;
using System.Threading.Tasks;

namespace Windows.Networking.PushNotifications
{
    public sealed class RawNotification
    {
        /// <summary>The system makes it from the pushed payload.</summary>
        public RawNotification(string content)
        {
            Content = content;
        }

        public string Content { get; private set; }
    }

    public sealed class PushNotificationChannel
    {
        internal PushNotificationChannel(string uri, DateTimeOffset expirationTime)
        {
            Uri = uri;
            ExpirationTime = expirationTime;
        }

        public string Uri { get; private set; }

        public DateTimeOffset ExpirationTime { get; private set; }
    }

    public static class PushNotificationChannelManager
    {
        private static readonly object gate = new object();
        private static PushNotificationChannel channel;

        public static Task<PushNotificationChannel> CreatePushNotificationChannelForApplicationAsync()
        {
            lock (gate)
            {
                if (channel == null || channel.ExpirationTime < DateTimeOffset.Now)
                {
                    channel = new PushNotificationChannel(
                        "https://localhost/push/?token=" + Guid.NewGuid().ToString("N"),
                        DateTimeOffset.Now.AddDays(30));
                }
                return Task.FromResult(channel);
            }
        }
    }
}
