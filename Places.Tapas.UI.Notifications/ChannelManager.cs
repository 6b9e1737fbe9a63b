/*
 * Registers the app's push notification channel with a server and caches the result, so later
 * calls skip the work until the channel expires. OpenChannel checks the cached UrlData in Settings
 * and requests a new channel only when none is cached or its renewal time has passed. It then
 * fills a Subscription from device and country settings, posts it as JSON through Subscribe, and
 * only after that stores the channel URI and expiry. Two further helpers post a channel URI,
 * optionally joined with a country, as a request body to a subscription endpoint and wrap any web
 * failure in a general exception.
 */
using System;
using System.Text;
using System.Threading.Tasks;
using Windows.Networking.PushNotifications;
using System.Net;
using System.IO;
using Places.Framework.Model.Client;
using Places.Tapas.UI.Model;
using Windows.UI.Popups;
using Windows.ApplicationModel.Resources;
using Places.Tapas.UI.Common.Net;
using System.Net.Http;
using System.Runtime.Serialization.Json;

namespace Places.Tapas.UI.Notifications
{
    public class ChannelManager
    {
        /// <summary>
        /// Open a channel to the cloud
        /// </summary>
        public async static Task OpenChannel(string serverUrl)
        {
            // Stays null when channel creation throws, which skips the subscription and caching
            // below.
            PushNotificationChannel channel = null;

            UrlData notificationData = Settings.NotificationData;
            // Written on every call, even when the cached channel is still valid, and later used
            // in the subscription model name.
            Settings.DeviceModel = Utils.AppVersion();

            // Example: a Renewed of yesterday compares below now and gives a negative result, so a
            // fresh channel is requested; a future Renewed leaves everything as it is.
            if (notificationData == null || notificationData.Renewed.CompareTo(DateTime.Now) < 0)
            {
                try
                {
                    channel = await PushNotificationChannelManager.CreatePushNotificationChannelForApplicationAsync();
                }
                catch (Exception)
                {
                    // The failure is shown to the user instead of being rethrown, so OpenChannel
                    // completes normally without subscribing or caching anything.
                    var resourceLoader = new ResourceLoader();
                    var notificationChannelMessageDialog = new MessageDialog(resourceLoader.GetString("NotificationChannelNotAvailableMessage"), resourceLoader.GetString("NotificationChannelTitle"));
                    notificationChannelMessageDialog.ShowAsync();
                }

                if (channel != null)
                {
                    // When no country is stored, the DataService call is awaited first, before
                    // Settings.Country is read into the subscription.
                    if (String.IsNullOrEmpty(Settings.Country))
                    {
                        await DataService.UpdateClientCountryAndLanguage();
                    }

                    // update the subscription
                    Subscription subscription = new Subscription();
                    subscription.Url = channel.Uri;
                    subscription.Country = Settings.Country;
                    subscription.ApplicationSid = Settings.ApplicationSid;
                    // Example: a DeviceModel of "1.2" gives the model name "tapas_1.2".
                    subscription.ModelName = "tapas_" + Settings.DeviceModel;
                    subscription.PartNumber = Settings.DevicePartNumber;
                    subscription.SerialNumber = Settings.DeviceSerial;

                    // If Subscribe throws, the exception leaves OpenChannel before the cache below
                    // is written, so the next call tries again.
                    await Subscribe(serverUrl, subscription);

                    UrlData data = new UrlData();
                    data.Url = channel.Uri;
                    // This expiry becomes the Renewed time checked at the top, so a new channel is
                    // requested once it has passed.
                    data.Renewed = channel.ExpirationTime.DateTime;
                    data.IsAppId = true;
                    Settings.NotificationData = data;
                }
            }
        }

        private async static Task SubscribeToPrivateCloudService(string serverUrl, string channelUri)
        {
            // The body is the channel URI alone, UTF-8 encoded, with no form field name.
            HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(serverUrl + "/SubscribeWithCountry/invocationUri");
            webRequest.Method = "POST";
            webRequest.ContentType = "application/x-www-form-urlencoded";
            byte[] paramByte = Encoding.UTF8.GetBytes(channelUri);
            using (Stream stream = await webRequest.GetRequestStreamAsync())
            {
                stream.Write(paramByte, 0, paramByte.Length);
            }

            try
            {
                using WebResponse webResponse = await webRequest.GetResponseAsync();
                using StreamReader streamReader = new StreamReader(webResponse.GetResponseStream());
                // The response is read only to drain it; its content is discarded.
                streamReader.ReadToEnd();
            }
            catch (WebException webException)
            {
                // The error body is read before wrapping; Response is null when no reply arrived,
                // such as on a connection failure, and then nothing is read.
                StreamReader errorReader = new StreamReader(webException.Response?.GetResponseStream() ?? Stream.Null);
                errorReader.ReadToEnd();

                // The original WebException is kept as the inner exception, so callers can still
                // reach the status and response.
                throw new Exception("Could not open the Push Notification Channel", webException);
            }
        }
        
        private async static Task SubscribeWithCountryToPrivateCloudService(string serverUrl, string channelUri, string country)
        {
            // Same request as the URI-only helper, except that the body also carries the country
            // after a pipe.
            HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(serverUrl + "/SubscribeWithCountry/invocationUri");
            webRequest.Method = "POST";
            webRequest.ContentType = "application/x-www-form-urlencoded";
            byte[] paramByte = Encoding.UTF8.GetBytes(channelUri + "|" + country); // format expected is channel + | + country / ex:https://blah.notify.windows.com/...|country_finland
            using (Stream stream = await webRequest.GetRequestStreamAsync())
            {
                stream.Write(paramByte, 0, paramByte.Length);
            }

            try
            {
                using WebResponse webResponse = await webRequest.GetResponseAsync();
                using StreamReader streamReader = new StreamReader(webResponse.GetResponseStream());
                streamReader.ReadToEnd();
            }
            catch (WebException webException)
            {
                StreamReader errorReader = new StreamReader(webException.Response?.GetResponseStream() ?? Stream.Null);
                errorReader.ReadToEnd();

                throw new Exception("Could not open the Push Notification Channel and Country", webException);
            }
        }

        #region private methods, called from OpenChannel
        private async static Task Subscribe(string serverUrl, Subscription subscription)
        {
            using HttpClient httpClient = new HttpClient();

            string serviceUriSubscription = serverUrl + "/PostSubscription";

            string content = Serialize(subscription);
            var stringContent = new StringContent(content, Encoding.UTF8, "application/json");

            // A status other than success throws, so OpenChannel stores nothing and the next call
            // subscribes again.
            using HttpResponseMessage response = await httpClient.PostAsync(serviceUriSubscription, stringContent);
            response.EnsureSuccessStatusCode();
        }

        private static string Serialize(Subscription subscription)
        {
            // The serializer writes only to streams, so the object goes to a memory stream and its
            // bytes are decoded back to a string.
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(Subscription));
            byte[] jsonBytes = null;
            using (var ms = new MemoryStream())
            {
                serializer.WriteObject(ms, subscription);

                // ToArray copies the bytes out before the stream is disposed at the end of the
                // using block.
                jsonBytes = ms.ToArray();
            }
            return Encoding.UTF8.GetString(jsonBytes, 0, jsonBytes.Length);
        }
        #endregion private methods
    }
}
