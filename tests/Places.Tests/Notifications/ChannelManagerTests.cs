/*
 * Drives ChannelManager.OpenChannel through four calls against the stub notification service and
 * checks what it posts and what it stores. The first call posts once and stores the channel with a
 * renewal time in the future. A second call before that time posts nothing. Moving the renewal
 * time into the past makes the third call post again. A service address that does not exist makes
 * the fourth call throw and store nothing. The Country setting is removed at the start and put
 * back at the end with Restore.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Places.Framework.Model.Client;
using Places.Server;
using Places.Tapas.UI.Common.Net;
using Places.Tapas.UI.Notifications;
using Windows.Storage;
using Xunit;

namespace Places.Tests.Notifications
{
    /// <summary>N3: the channel is subscribed with the country, stored, and posted again only once it expires; a refused
    /// subscription is not stored.</summary>
    [Collection("Places")]
    public class ChannelManagerTests
    {
        [Fact]
        public async Task OpenChannel_SubscribesStoresAndRenewsOnExpiry()
        {
            string serverUrl = Settings.NotificationUrl + "NotificationService.svc";
            Settings.NotificationData = null;
            object country = ApplicationData.Current.LocalSettings.Values["Country"];
            // With no stored country, the subscribe step has to fill Settings.Country; below it is
            // checked to be non-empty and equal to the country that was posted.
            ApplicationData.Current.LocalSettings.Values.Remove("Country");
            int posted = PlacesServer.Subscriptions.Count;

            await ChannelManager.OpenChannel(serverUrl);

            // Skip(posted) looks only at entries added by this call, and Single requires exactly
            // one of them.
            var sent = Assert.Single(PlacesServer.Subscriptions.Skip(posted));
            UrlData stored = Settings.NotificationData;
            Assert.StartsWith("https://localhost/", stored.Url);
            Assert.Equal(stored.Url, sent["Url"]);
            Assert.True(stored.IsAppId);
            Assert.True(stored.Renewed > DateTime.Now);
            Assert.NotEqual(String.Empty, Settings.Country);
            Assert.Equal(Settings.Country, sent["Country"]);
            // The model name posted is "tapas_" followed by the app version.
            Assert.Equal("tapas_" + Utils.AppVersion(), sent["ModelName"]);
            Assert.Equal(Settings.ApplicationSid, sent["ApplicationSid"]);

            // The stored renewal time still lies in the future, so this call must post nothing.
            await ChannelManager.OpenChannel(serverUrl);
            Assert.Equal(posted + 1, PlacesServer.Subscriptions.Count);

            // Setting the renewal time one minute in the past makes the stored channel count as
            // expired.
            stored.Renewed = DateTime.Now.AddMinutes(-1);
            // The changed object is written back through Settings.NotificationData so that the
            // next OpenChannel reads the expired time.
            Settings.NotificationData = stored;
            await ChannelManager.OpenChannel(serverUrl);
            Assert.Equal(posted + 2, PlacesServer.Subscriptions.Count);
            Assert.True(Settings.NotificationData.Renewed > DateTime.Now);

            Settings.NotificationData = null;
            // NotificationData is cleared first, so the null check afterwards shows that the
            // refused subscription stored nothing.
            await Assert.ThrowsAsync<HttpRequestException>(() => ChannelManager.OpenChannel(Settings.NotificationUrl + "Missing.svc"));
            Assert.Null(Settings.NotificationData);
            Restore("Country", country);
        }

        /// <summary>Puts a setting back as it was, so the country refresh here leaves no country to other tests.</summary>
        internal static void Restore(string key, object value)
        {
            // A null value stands for a key that was absent, so the key is removed rather than
            // set.
            if (value == null)
                ApplicationData.Current.LocalSettings.Values.Remove(key);
            else
                ApplicationData.Current.LocalSettings.Values[key] = value;
        }
    }
}
