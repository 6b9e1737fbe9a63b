/*
 * Runs the device, tracking and login calls of the business layer against the shared test service.
 * The device test forces a country and restores it before its asserts. The tracking test reads
 * only the messages the service received after its own start. The login test uses the fixture's
 * user and password, and leaves no one logged in.
 */
using System.Linq;
using System.Threading.Tasks;
using Places.Framework.BusinessLogic.Client;
using Places.Framework.BusinessLogic.User;
using Places.Framework.Model;
using Places.Framework.Model.Book;
using Places.Framework.Model.Client;
using Places.Framework.Model.Music;
using Places.Server;
using Xunit;

namespace Places.Tests.BusinessLogic
{
    /// <summary>B14: device and locale; B15: commercial tracking; B16: the user.</summary>
    [Collection("Places")]
    public class ClientTests
    {
        [Fact]
        public async Task Device_InfoCountryUpdateAndForce_LanguagesAndProvidersPerPlace()
        {
            var device = new Device();
            var updated = (await device.UpdateCountry()).Response.Device;
            var info = (await device.Get()).Response.Device;
            var italian = await device.GetAvailableLanguages();
            // ForceCountry changes the device's country for every later call, so the finally block
            // must run UpdateCountry to put it back to IT.
            try
            {
                Assert.Equal("DE", (await device.ForceCountry("DE")).Response.Device.Country);
                // With DE forced, only German is expected to be available, against Italian then
                // English for IT.
                Assert.Equal(new[] { "de" }, await device.GetAvailableLanguages());
                // An unknown country code is refused with an error status.
                Assert.Equal(ResponseStatusType.Error, (await device.ForceCountry("XX")).Response.Status);
            }
            finally
            {
                await device.UpdateCountry();
            }
            // The providers are read after the country is restored, so Music's list reflects IT.
            var places = (await device.GetAvailableProvidersPerPlace()).Response.Places.PlaceProviders;

            Assert.Equal("IT IT", updated.Country + " " + info.Country);
            Assert.StartsWith("tapas_", info.Model);
            Assert.Equal(new[] { "it", "en" }, italian);
            Assert.Equal(new[] { Provider.SevenDigital, Provider.Aupeo }, places.Single(place => place.Place == Place.Music).Providers);
        }

        [Fact]
        public async Task Tracking_PlaceLoadAppLoadItemDetailTopPicksAndSpotlightClicks()
        {
            // TrackingMessages holds every message since the service started, so the count taken
            // here lets only this test's five messages be compared.
            int sent = PlacesServer.TrackingMessages.Count;
            await CommercialTrackingManager.TrackPlaceLoad(typeof(Book));
            await CommercialTrackingManager.TrackTapasLoad("1.2.0");
            await CommercialTrackingManager.TrackDetail(new Release { Id = "r1", Name = "Blue Horizon", ArtistName = "The Lanterns" });
            await CommercialTrackingManager.TrackTopPicksClick(new Channel { Name = "Ocean Deep", Provider = Provider.Viewster });
            await CommercialTrackingManager.TrackSpotLightClick(Place.Music);
            // Each message becomes its four named fields, with "-" for a missing one, then its
            // transactionData entries with that 15-character prefix cut off; for example,
            // transactionData[version]=1.2.0 becomes [version]=1.2.0.
            var messages = PlacesServer.TrackingMessages.Skip(sent).Select(message =>
                string.Join(" ", new[] { "tapasPlace", "transactionType", "resource", "provider" }.Select(key => message.TryGetValue(key, out var value) ? value : "-"))
                + " " + string.Join(",", message.Where(pair => pair.Key.StartsWith("transactionData")).Select(pair => pair.Key.Substring(15) + "=" + pair.Value)));

            // An empty first field means tapasPlace was sent with no value, unlike "-", which
            // means it was not sent. A message with no transaction data leaves a trailing space.
            Assert.Equal(new[]
            {
                "tapasbo placeload - - ",
                " tapasload - - [version]=1.2.0",
                "tapasmu detail release unknown [release_id]=r1,[release_title]=Blue Horizon,[artist_name]=The Lanterns",
                " toppicksclick - viewster [item_name]=Ocean Deep",
                "tapasmu spotlightclick - - "
            }, messages);
        }

        [Fact]
        public async Task User_LogsInWithItsInfo_IsLoggedIn_LogsOut_AndNotWithAWrongPassword()
        {
            // GetInstance hands out the same manager the Server helpers use, so its logged-in user
            // is shared across tests.
            var manager = LoginManager.GetInstance();

            Assert.True(await manager.Login(PlacesServerFixture.User, PlacesServerFixture.Password));
            Assert.Equal("Anna Rossi", manager.UserLogged.FirstName + " " + manager.UserLogged.LastName);
            Assert.True(await manager.IsUserLogged());
            // A successful logout is expected to return false while it clears UserLogged.
            Assert.False(await manager.Logout());
            Assert.Null(manager.UserLogged);
            // A wrong password fails and leaves no user logged in.
            Assert.False(await manager.Login(PlacesServerFixture.User, "wrong"));
            Assert.Null(manager.UserLogged);
        }
    }
}
