/*
 * Checks how endpoints become URIs and how PlacesRequest signs them, without contacting a server.
 * ToUri picks http or https and percent-encodes query values. The non-public GetSignedEndpointUri,
 * reached through reflection, appends the response format and, depending on the endpoint, the
 * client key and secret. Signing reads Settings.Key and Settings.Secret, so SignedWith sets both
 * and puts the earlier values back in a finally block, leaving later tests in the collection with
 * what they had before. SettingsTests checks a setting's default and the parameter names that
 * follow IsCountryForced.
 */
using System;
using System.Reflection;
using System.Threading.Tasks;
using Places.Framework.DataAccess;
using Places.Framework.DataAccess.Endpoint;
using Places.Framework.DataAccess.Endpoint.Client;
using Places.Framework.DataAccess.Endpoint.Music;
using Places.Framework.DataAccess.Endpoint.Utils;
using Places.Framework.Model.Client;
using Places.Framework.Model.Music;
using Windows.Storage;
using Xunit;

namespace Places.Tests.Framework
{
    /// <summary>The address an endpoint builds and the one PlacesRequest signs, with no server.</summary>
    [Collection("Places")]
    public class RequestAddressTests
    {
        /// <summary>
        /// Builds a request around the endpoint and invokes GetSignedEndpointUri with false as its
        /// only argument. The method is found by its name as a string, so if it were renamed
        /// GetMethod would return null and the Invoke call would throw.
        /// </summary>
        static async Task<string> Signed(PlacesEndpoint endpoint)
        {
            var request = new PlacesRequest<ReleasesResponse>(endpoint);
            var method = request.GetType().GetMethod("GetSignedEndpointUri", BindingFlags.Instance | BindingFlags.NonPublic);
            return await (Task<string>)method.Invoke(request, new object[] { false });
        }

        static async Task<string> SignedWith(PlacesEndpoint endpoint, string key, string secret)
        {
            // Both values are saved first and restored in the finally block even when signing
            // throws.
            string oldKey = Settings.Key, oldSecret = Settings.Secret;
            Settings.Key = key;
            Settings.Secret = secret;
            try { return await Signed(endpoint); }
            finally { Settings.Key = oldKey; Settings.Secret = oldSecret; }
        }

        [Fact]
        public void ToUri_UsesHttpsOnlyForProtectedAndEscapesValues()
        {
            // The search text mixes a space, an ampersand, a slash and a non-ASCII letter. The
            // expected query shows each one percent-encoded, with é as its two UTF-8 bytes %C3%A9.
            Uri pub = new TrackSearchEndpoint("rock & roll/é", 2, 10).ToUri("example.test", null);
            Assert.Equal("http", pub.Scheme);
            Assert.Equal("/tp-api/1.0/places/music/track/search", pub.AbsolutePath);
            Assert.Contains("q=rock%20%26%20roll%2F%C3%A9", pub.Query);
            Assert.Contains("page=2", pub.Query);
            Assert.Contains("pageSize=10", pub.Query);

            // The second ToUri argument shows up as userlanguage; the public case above passes
            // null and checks no such parameter.
            Uri prot = new PresenceCountryForceEndpoint("IT").ToUri("example.test", "de");
            Assert.Equal("https", prot.Scheme);
            Assert.Contains("presenceCountry=IT", prot.Query);
            Assert.Contains("userlanguage=de", prot.Query);
        }

        [Fact]
        public void EnumStringValue_ReachesTheQuery()
        {
            // The enum value reaches the query as a lowercase word: Period.Week gives "week" and
            // Period.Year gives "year".
            Assert.Contains("period=week", new ReleaseChartEndpoint(Period.Week, 1, 5).ToUri("h", null).Query);
            Assert.Contains("period=year", new ReleaseChartEndpoint(Period.Year, 1, 5).ToUri("h", null).Query);
        }

        [Fact]
        public async Task Sign_AddsFormatKeyAndSecretBySecurityType()
        {
            // This endpoint gets neither key nor secret. The signed address ends with the place
            // and the format parameter, and clientKey never appears.
            string none = await SignedWith(new CulturesEndpoint("music"), "K1", "S1");
            Assert.EndsWith("place=music&response-format=json", none);
            Assert.DoesNotContain("clientKey", none);

            // A public endpoint stays on http and gets only clientKey after the format parameter.
            string pub = await SignedWith(new TrackSearchEndpoint("a", 1, 5), "K1", "S1");
            Assert.StartsWith("http://" + Settings.Host + "/", pub);
            Assert.EndsWith("&response-format=json&clientKey=K1", pub);

            // A protected endpoint moves to https and gets clientKey and then clientSecret, in
            // that order, at the end.
            string prot = await SignedWith(new PresenceCountryForceEndpoint("IT"), "K1", "S1");
            Assert.StartsWith("https://" + Settings.Host + "/", prot);
            Assert.EndsWith("&response-format=json&clientKey=K1&clientSecret=S1", prot);
        }
    }

    [Collection("Places")]
    public class SettingsTests
    {
        [Fact]
        public void MissingKey_ReadsTheDefault()
        {
            // Removing the key and then reading it back as null proves the store lacks it, so
            // ContentLanguage has to fall back to its default, the empty string.
            var values = ApplicationData.Current.LocalSettings.Values;
            values.Remove("ContentLanguage");
            Assert.Null(values["ContentLanguage"]);
            Assert.Equal(string.Empty, Settings.ContentLanguage);
        }

        [Fact]
        public void CountryAndLocaleParams_FollowIsCountryForced()
        {
            // The flag is shared through Settings, so its value is saved and restored in finally
            // even if an assertion fails.
            bool old = Settings.IsCountryForced;
            try
            {
                Settings.IsCountryForced = false;
                // When the country is not forced, the parameter names are store and locale. When
                // it is forced, they become xplaces_country and xplaces_lang.
                Assert.Equal("store", Settings.CountryParam);
                Assert.Equal("locale", Settings.LocaleParam);
                Settings.IsCountryForced = true;
                Assert.Equal("xplaces_country", Settings.CountryParam);
                Assert.Equal("xplaces_lang", Settings.LocaleParam);
            }
            finally
            {
                Settings.IsCountryForced = old;
            }
        }
    }
}
