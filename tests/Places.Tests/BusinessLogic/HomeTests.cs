/*
 * Runs the home-screen channel calls of each place and the forecast helper against the shared test
 * service. The forecast tile and the weather test both rely on the forecast being fetched by
 * geolocation first, and the weather test changes the chosen city and geolocation settings only
 * inside a try whose finally block restores geolocation and refetches, so that later tests find
 * Milano again.
 */
using System.Linq;
using System.Threading.Tasks;
using Places.Framework.BusinessLogic.Channel;
using Places.Framework.BusinessLogic.Forecast;
using Places.Framework.Model;
using Places.Framework.Model.Client;
using Places.Framework.Model.Forecast;
using Xunit;

namespace Places.Tests.BusinessLogic
{
    /// <summary>B2: the home channels of each place, the spotlight and the forecast tile; B3: the weather.</summary>
    [Collection("Places")]
    public class HomeTests
    {
        /// <summary>
        /// Joins channel names with commas, in order; this is the string form the asserts compare.
        /// </summary>
        static string Names(params Channel[] channels)
        {
            return string.Join(",", channels.Select(channel => channel.Name));
        }

        [Fact]
        public async Task HomeChannels_OfEachPlace_TheSpotlightOnesAndTheForecastTile()
        {
            var channel = new Channel();
            var music = await channel.GetMusicChannelsForHome();
            var video = await channel.GetVideoChannelsForHome();
            var book = await channel.GetBookChannelsForHome();
            var game = await channel.GetGameChannelsForHome();
            var others = new[]
            {
                await channel.GetTopPicksChannelsForHome(), await channel.GetSoftwareChannelsForHome(), await channel.GetProductChannelsForHome(),
                await channel.GetSupportChannelsForHome(), await channel.GetServiceChannelsForHome()
            };
            // Fetches the forecast by geolocation first; the home tile below is expected to show
            // that forecast's city and temperature.
            await new ForecastHelper().GetForecastResponse(true);
            // The single forecast channel is expected to be a ForecastChannel; otherwise the cast
            // throws and the test fails.
            var forecast = (ForecastChannel)(await channel.GetForecastChannelForHome()).Response.Channels.Channels.Single();

            Assert.Equal("Top 100,New releases,This week,Radio stations", Names(music.Response.Channels.Channels.ToArray()));
            Assert.Equal(Provider.SevenDigital, music.Response.Channels.Channels[0].Provider);
            Assert.Equal("Casual games,Family games", Names(game.Response.Channels.Channels.ToArray()));
            // The five other home lists are joined with "|", so each list's position in the array
            // is checked as well as its names.
            Assert.Equal("Blue Horizon,Ocean Deep|Software|Accessories|Help|Services",
                string.Join("|", others.Select(response => Names(response.Response.Channels.Channels.ToArray()))));
            // FilterSpotlight is called on an empty array and given the four place responses. The
            // expected spotlight takes Top 100 from the music list and Family games from the games
            // list, leaving their other channels out.
            Assert.Equal("Top 100,Free movies,Classics,Family games", Names(new Channel[0].FilterSpotlight(music, video, book, game)));
            // The tile's image is expected to be BaseForecastImagePath followed by 3.png.
            Assert.Equal("Milano 18 " + ForecastHelper.BaseForecastImagePath + "3.png", forecast.Name + " " + forecast.Temp + " " + forecast.ImageUrl);
        }

        [Fact]
        public async Task Forecast_ByGeolocationOrTheChosenCity_KeptFiveMinutes_AndCityLookup()
        {
            var helper = new ForecastHelper();
            var here = await helper.GetForecastResponse(true);
            // A call with false right after a fetch is expected to give back the very response
            // already held, which the Same assert below checks.
            var again = await helper.GetForecastResponse(false);
            // Switches to a chosen city with geolocation off; every later forecast call reads
            // these settings until the finally block restores them.
            Settings.ForecastLastCityId = "178087";
            Settings.ForecastGeoLocation = false;
            try
            {
                var city = await helper.GetForecastResponse(false);
                // Changing the chosen city is expected to fetch Roma's forecast even though a
                // response is already held.
                Settings.ForecastLastCityId = "213490";
                var noIcon = await helper.GetForecastResponse(false);

                Assert.Equal("Berlin", city.Response.Forecast.Location.City);
                Assert.Equal("Cloudy", city.Response.Forecast.CurrentConditions.Description);
                Assert.Equal("Roma Sunny", noIcon.Response.Forecast.Location.City + " " + noIcon.Response.Forecast.CurrentConditions.Description);
            }
            finally
            {
                // Turning geolocation back on and fetching again leaves the Milano forecast in
                // place for later tests.
                Settings.ForecastGeoLocation = true;
                await helper.GetForecastResponse(true);
            }

            Assert.Equal("Milano", here.Response.Forecast.Location.City);
            Assert.Equal(2, here.Response.Forecast.DailyForecastList.DailyForecast.Count);
            Assert.Same(here.Response, again.Response);
            // The lookup of rom is expected to give the same city id used for Roma above; a name
            // matching no city gives an empty list.
            Assert.Equal("213490", (await helper.GetLocations("rom")).Single().CityId);
            Assert.Empty(await helper.GetLocations("atlantis"));
        }
    }
}
