/*
 * Tests the view model's DataService, ChannelDataService, PlacesDataService and SearchDataService
 * against the stub server. The hub groups and pages they return are turned into short strings and
 * compared with the ids and names from the data file. DataService.providersForPlace is static, so
 * it is cleared before and after every test, and tests that need a narrower list assign it
 * directly. Page maps a short kind name onto one paging call of DataService, and Tapped finds an
 * item as the place's hub lists it. Login state and Settings.Host are changed only inside
 * try/finally blocks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using Places.Framework.BusinessLogic.Client;
using Places.Framework.BusinessLogic.User;
using Places.Framework.Model;
using Places.Framework.Model.Client;
using Places.Framework.Model.Music;
using Places.Framework.Model.Video;
using Places.Tapas.UI.Model;
using Xunit;
using Book = Places.Framework.Model.Book.Book;
using Game = Places.Framework.Model.Game.Game;
using Station = Places.Framework.Model.Radio.Station;

namespace Places.Tests.ViewModel
{
    /// <summary>V1-V9: the view model's DataService and its data services against the Places replacement.</summary>
    [Collection("Places")]
    public class DataServiceTests : IDisposable
    {
        public DataServiceTests()
        {
            // xUnit builds a new instance for each test, so this runs before every test and
            // Dispose runs after it. Clearing the field on both sides keeps a list set by one test
            // out of the next.
            DataService.providersForPlace = null;
        }

        public void Dispose()
        {
            DataService.providersForPlace = null;
        }

        /// <summary>"group=item,item;group=..." with an item's id, or its name when it has none.</summary>
        static string Show(IEnumerable<ChannelGroup<HubItem>> groups)
        {
            // A group "Games" holding gm1 and gm4 reads "Games=gm1,gm4", and the groups are joined
            // by ";".
            return string.Join(";", groups.Select(g => g.GroupName + "=" + Show(g.Items)));
        }

        static string Show(IEnumerable<HubItem> items)
        {
            // Items with an empty id show their name instead, such as the About tile or "Log in to
            // continue".
            return string.Join(",", items.Select(h => h.Id != "" ? h.Id : h.Name));
        }

        static string Show(IEnumerable<ChannelGroup<Channel>> groups)
        {
            // Channel groups are shown by their channels' names, since channels carry no item ids
            // here.
            return string.Join(";", groups.Select(g => g.GroupName + "=" + string.Join(",", g.Items.Select(c => c.Name))));
        }

        [Fact]
        public async Task V1_HomeHub_GroupsEachAvailablePlaceAfterTheSpotlightWithTheAboutTile()
        {
            // ToList lets groups[0] be indexed and the groups be enumerated more than once.
            var groups = (await new DataService().GetChannelsForHome()).ToList();

            // The spotlight group comes first and holds the About tile and then one tile per
            // place. Each group after it belongs to one place and lists that place's channel
            // names.
            Assert.Equal("Spotlight=About,Music,Games,Books,Video,Software,Support,Deals,Services,Weather;Support=Help;Products=Accessories;"
                + "Music=New releases,This week,Radio stations;Software=Software;Services=Services;Video=Top rentals;Games=Casual games", Show(groups));
            Assert.IsType<AboutChannel>(groups[0].Items.First());
            var music = groups.Single(g => g.Place == Place.Music);
            // The providers come in the order of the available places list: SevenDigital before
            // Aupeo.
            Assert.Equal(new[] { Provider.SevenDigital, Provider.Aupeo }, music.Providers);
            Assert.Equal("top", music.SpotlightItem.Single().TagId);
            // The spotlight tile right after About carries the same "top" tag as the music group's
            // spotlight item.
            Assert.Equal("top", ((SpotlightChannel)groups[0].Items.ElementAt(1)).Spotlights.Single().TagId);
            // PlacesDataService must produce exactly the same groups as DataService.
            Assert.Equal(Show(groups), Show(await new PlacesDataService().GetPlacesHubItems()));
        }

        [Fact]
        public async Task V2_AvailablePlaces_AreFetchedOnceAndGiveEachPlaceItsProviders()
        {
            var service = new DataService();
            var places = await service.AvailablePlaces();

            // Each place is listed with its providers in order. Radio is not among them.
            Assert.Equal("Music:SevenDigital,Aupeo;Video:Acetrax,Viewster;Book:Txtr;Game:Wildtangent;App:Arvato;Product:Arvato;Service:Arvato;Support:Solvimex;Weather:AccuWeather",
                string.Join(";", places.Select(p => p.Place + ":" + string.Join(",", p.Providers))));
            // A second DataService returns the very same list object, so the places are fetched
            // once and shared across instances.
            Assert.Same(places, await new DataService().AvailablePlaces());
            Assert.Equal(new[] { Provider.Acetrax, Provider.Viewster }, await service.ProvidersForPlaces(Place.Video));
            // A place missing from the list gives an empty provider list rather than an error.
            Assert.Empty(await service.ProvidersForPlaces(Place.Radio));
            Assert.True(await service.IsMyMusicAvailable());
        }

        [Fact]
        public async Task V3_CountryRefresh_TakesTheDeviceCountryAndItsLocaleAndDropsTheProviders()
        {
            // The country is removed and providersForPlace is set to an empty list rather than
            // null, so the null check at the end shows that the refresh dropped it.
            Windows.Storage.ApplicationData.Current.LocalSettings.Values.Remove("Country");
            DataService.providersForPlace = new List<PlaceProvider>();

            await new DataService().UpdateMissingCountryAndLanguage();

            string country = (await new Device().Get()).Response.Device.Country;
            Assert.False(string.IsNullOrEmpty(country));
            Assert.Equal(country, Settings.Country);
            // The locale taken is the first one the device's country lists in
            // SupportedCountriesToLocales.
            Assert.Equal(Constants.SupportedCountriesToLocales[country].First(), Settings.Locale);
            Assert.Null(DataService.providersForPlace);
        }

        [Theory]
        [InlineData(Place.Music, "New releases=r1,r2;Top albums=r1,r3;Recommended=r2;Weekly chart=r1,r2;Best of {0}=r1,r3;Featured stations=s1,s2;"
            + "Featured artists=ra1,ra2;Genres=g1,g2;MyMusic=My music,Playlists,Log in to continue;Browse=rock,jazz,pop")]
        [InlineData(Place.MyMusic, "MyMusic=My music;My PlayLists=Playlists: Manage")]
        [InlineData(Place.Book, "Classics=b1,b3;Travel=b2,b3;Browse=FIC,HIS")]
        [InlineData(Place.Game, "New games=gm1,gm2,gm3,gm4;Casual=gm1,gm4;Family=gm2;Enthusiast=gm3")]
        [InlineData(Place.Video, "Top rentals=v1,v2;New in store=v1,v3;Free=w1,w3;Highlights=w1,w2;Top of the week=w1,w2;Browse=ag1,ag2")]
        [InlineData(Place.App, "Graphics=ap1;Utilities=ap2")]
        [InlineData(Place.Product, "Notebooks=pr1,pr2")]
        [InlineData(Place.Support, "=su1,su2")]
        [InlineData(Place.Service, "=Cloud Backup,Extended Warranty")]
        [InlineData(Place.Weather, "Daily forecast=Partly sunny,Showers,Showers;Hourly forecast=Partly sunny,Intermittent clouds,Intermittent clouds")]
        public async Task V4_PlaceHub_BuildsTheGroupsOfThePlace(Place place, string expected)
        {
            var service = new ChannelDataService();

            Assert.Equal(string.Format(expected, DateTime.Now.Year - 1), Show(await service.GetChannelItems(place, null)));
            // The flat list holds one entry per comma-separated item across all groups. For
            // example, "Classics=b1,b3;Travel=b2,b3;Browse=FIC,HIS" gives 2 + 2 + 2 = 6, and
            // "=su1,su2" gives 2.
            Assert.Equal(expected.Split(';').Sum(g => g.Split(',').Length), (await service.GetChannelFlatItems(place, null)).Count());
        }

        [Fact]
        public async Task V4_MyMusic_ShowsTheLoggedInUsersReleasesAndPlaylists()
        {
            // This logs in a user whose locker holds items. Logout in finally keeps the logged-in
            // state away from other tests.
            await Places.Tests.BusinessLogic.Server.LogIn();
            try
            {
                var service = new ChannelDataService();
                // This call passes the MyMusic type instead of a Place. Once logged in, the group
                // shows r1 and r2 in place of the login tile, and the playlists follow the manage
                // tile.
                Assert.Equal("MyMusic=r1,r2;My PlayLists=Playlists: Manage,p1,p2", Show(await service.GetChannelItems(typeof(Places.Framework.Model.MyMusic.MyMusic), null)));
                Assert.Contains("MyMusic=r1,r2;Browse", Show(await service.GetChannelItems(Place.Music, null)));

                // An empty channel id with page 1 and size 10. VirtualCount reports the total
                // number of items, 2 here.
                var releases = await service.GetMusicHubItemsByItemAsync(ChannelsType.MyMusicChannel, "", 1, 10, null);
                Assert.Equal("r1,r2", Show(releases.Items));
                Assert.Equal(2, releases.VirtualCount);
                // Every release from the locker is marked through Detail.MyItem.
                Assert.All(releases.Items, h => Assert.True(h.Detail.MyItem));
                Assert.Equal("p1,p2", Show((await service.GetMusicHubItemsByItemAsync(ChannelsType.MyPlayListsChannel, "", 1, 10, null)).Items));
            }
            finally
            {
                await LoginManager.GetInstance().Logout();
            }
        }

        /// <summary>
        /// Any kind not named in the switch, such as "toplist", falls through to AcetraxToplists.
        /// </summary>
        static Task<IPagedResponse<HubItem>> Page(string kind, string channelID, int page, int pageSize)
        {
            var service = new DataService();
            switch (kind)
            {
                case "radio": return service.GetRadioItems(ChannelsType.AupeoStationsBroadcast, channelID, page, pageSize);
                case "radioArtists": return service.GetRadioHubItemsByItemAsync(ChannelsType.AupeoStationArtists, channelID, page, pageSize, null);
                case "books": return service.GetBookItems(ChannelsType.Tag, channelID, page, pageSize);
                case "subject": return service.GetBookItems(ChannelsType.BookTags, channelID, page, pageSize);
                case "games": return service.GetGameItems(ChannelsType.WildtangentCasual, channelID, page, pageSize);
                case "releases": return service.GetReleases(ChannelsType.SevendigitalTags, channelID, page, pageSize, null);
                case "video": return service.GetHubItemsByItemAsync(ChannelsType.ViewsterTags, channelID, page, pageSize, null);
                default: return service.GetHubItemsByItemAsync(ChannelsType.AcetraxToplists, channelID, page, pageSize, null);
            }
        }

        [Theory]
        [InlineData("radio", "", "s1,s2")]
        [InlineData("books", "classic", "b3,b1")]
        [InlineData("subject", "FIC", "b1,b3")]
        [InlineData("games", "", "gm1,gm4")]
        [InlineData("releases", "rock", "r1,r3")]
        [InlineData("video", "vg2", "w2,w3")]
        [InlineData("toplist", "tl2", "v1,v3")]
        public async Task V5_ChannelPage_HoldsTheChannelsItems(string kind, string channelID, string expected)
        {
            // Every item must carry the channel id it was requested with, including the empty id
            // for radio and games.
            var page = await Page(kind, channelID, 1, 10);

            Assert.Equal(expected, Show(page.Items));
            Assert.All(page.Items, h => Assert.Equal(channelID, h.ChannelID));
        }

        [Theory]
        [InlineData("books", "classic", "b3", "b1")]
        [InlineData("releases", "rock", "r1", "r3")]
        [InlineData("video", "vg2", "w2", "w3")]
        [InlineData("radioArtists", "", "ra1", "ra2")]
        public async Task Paging_GivesEachPageItsItemsAndTheChannelsTotal(string kind, string channelID, string first, string second)
        {
            // With a page size of 1, page 1 holds the first item and page 2 the second.
            // VirtualCount stays 2 on both pages, so it is the channel's total and not the length
            // of the page.
            var page1 = await Page(kind, channelID, 1, 1);
            var page2 = await Page(kind, channelID, 2, 1);

            Assert.Equal(first, Show(page1.Items));
            Assert.Equal(second, Show(page2.Items));
            Assert.Equal(2, page1.VirtualCount);
            Assert.Equal(2, page2.VirtualCount);
        }

        [Theory]
        [InlineData("books")]
        [InlineData("releases")]
        [InlineData("video")]
        [InlineData("toplist")]
        public async Task EmptyChannel_GivesNoItemsAndNoTotal(string kind)
        {
            // "none" names no channel in the data, so the page comes back with no items and a
            // total of 0.
            var page = await Page(kind, "none", 1, 10);

            Assert.Empty(page.Items);
            Assert.Equal(0, page.VirtualCount);
        }

        /// <summary>The item as the place's hub shows it.</summary>
        static async Task<HubItem> Tapped(Place place, ChannelsType channel, string id)
        {
            // First throws if the place's hub has no item with that channel and id, which fails
            // the calling test.
            return (await new ChannelDataService().GetChannelFlatItems(place, null)).First(h => h.Channel == channel && h.Id == id);
        }

        [Theory]
        [InlineData(Place.Music, ChannelsType.SevendigitalTop, "r1", "r3")]
        [InlineData(Place.Music, ChannelsType.AupeoStationsBroadcast, "s1", "s2")]
        [InlineData(Place.Game, ChannelsType.WildtangentCasual, "gm1", "gm4")]
        [InlineData(Place.Book, ChannelsType.Tag, "b1", "b3")]
        [InlineData(Place.Book, ChannelsType.BookTags, "HIS", "b2")]
        public async Task V6_MoreLikeThis_GivesTheOtherItemsOfTheItemsChannel(Place place, ChannelsType channel, string id, string expected)
        {
            // For example, tapping r1 in SevendigitalTop leaves r3, and tapping the subject HIS in
            // BookTags leaves b2.
            var item = await Tapped(place, channel, id);

            var items = await new ChannelDataService().GetChannelItemsExcept(item);

            Assert.Equal(expected, Show(items));
            // The other items must all come from the tapped item's channel.
            Assert.All(items, h => Assert.Equal(item.ChannelID, h.ChannelID));
        }

        [Fact]
        public async Task V6_MoreLikeThis_ForAVideoGivesTheOtherVideoTiles()
        {
            // For a video the other items are not limited to its channel. They include w3 from
            // ViewsterFree and v2 from AcetraxToplists, but never the tapped w1.
            var items = (await new ChannelDataService().GetChannelItemsExcept(await Tapped(Place.Video, ChannelsType.ViewsterFree, "w1"))).ToList();

            Assert.DoesNotContain(items, h => h.Id == "w1");
            Assert.Contains(items, h => h.Id == "w3" && h.Channel == ChannelsType.ViewsterFree);
            Assert.Contains(items, h => h.Id == "v2" && h.Channel == ChannelsType.AcetraxToplists);
        }

        [Theory]
        [InlineData("lantern", "Music=r1,r3,ra1")]
        [InlineData("long", "Video=v3,v1")]
        [InlineData("harbour", "Books=b1")]
        [InlineData("nothing-matches", "")]
        public async Task V7_Search_GroupsTheMatchesOfEachPlace(string query, string expected)
        {
            // Matches are grouped per place. A query that matches nothing gives no groups, which
            // shows as the empty string.
            Assert.Equal(expected, Show(await new SearchDataService().Search(query, null)));
        }

        [Theory]
        [InlineData(false, Place.Music, ChannelsType.SevendigitalTop, "r2", "Night Train")]
        [InlineData(false, Place.Book, ChannelsType.Tag, "b2", "Roads of Rome")]
        [InlineData(false, Place.Video, ChannelsType.ViewsterFree, "w3", "Silent Hills")]
        [InlineData(false, Place.Video, ChannelsType.AcetraxTags, "v2", "Laughing Matters")]
        [InlineData(false, Place.Game, ChannelsType.WildtangentFamily, "gm2", "Farm Friends")]
        [InlineData(false, Place.Radio, ChannelsType.AupeoStationsBroadcast, "s2", "Jazz FM Milano")]
        [InlineData(false, Place.Book, ChannelsType.Tag, "b9", null)]
        [InlineData(true, Place.Music, ChannelsType.SevendigitalTop, "r3", "Paper Boats")]
        [InlineData(true, Place.Music, ChannelsType.AupeoStationArtists, "ra2", "Mira Sol")]
        [InlineData(true, Place.Book, ChannelsType.Tag, "b1", "The Quiet Harbour")]
        [InlineData(true, Place.Game, ChannelsType.WildtangentEnthusiast, "gm3", "Star Legion")]
        public async Task V8_ItemById_FindsTheItemInItsPlace(bool hubItem, Place place, ChannelsType channel, string id, string expected)
        {
            var service = new DataService();
            // hubItem chooses between GetHubItem and GetItemById. An id missing from the data, b9,
            // gives null, so both Name and Id compare as null.
            var item = hubItem ? await service.GetHubItem(place, channel, id) : await service.GetItemById(place, channel, id);

            Assert.Equal(expected, item?.Name);
            Assert.Equal(expected == null ? null : id, item?.Id);
        }

        [Theory]
        [InlineData(Place.Music, ChannelsType.SevendigitalTop, "r1", Place.Music, "itemId&oid_hash_arg_value_1=r1")]
        [InlineData(Place.Video, ChannelsType.ViewsterFree, "w1", Place.Video, "viewster&oid_hash_arg_name_1=id&oid_hash_arg_value_1=w1")]
        [InlineData(Place.Video, ChannelsType.AcetraxToplists, "v1", Place.Video, "acetrax&oid_hash_arg_name_1=id&oid_hash_arg_value_1=v1")]
        [InlineData(Place.Book, ChannelsType.Tag, "b1", Place.Book, "txtr&oid_hash_arg_name_1=identifier&oid_hash_arg_value_1=9780000000011")]
        [InlineData(Place.Game, ChannelsType.WildtangentNew, "gm1", Place.Game, "http://games.example/gm1")]
        [InlineData(Place.Radio, ChannelsType.AupeoStationsBroadcast, "s1", Place.Radio, "")]
        public async Task V9_HubItem_HasItsDetailLinkAndPlaceAndSurvivesSuspension(Place place, ChannelsType channel, string id, Place placeType, string link)
        {
            var item = await new DataService().GetItemById(place, channel, id);
            // DataContractSerializer must be told the runtime types a HubItem may hold, so each
            // model type is listed as a known type.
            var serializer = new DataContractSerializer(typeof(HubItem), new[] { typeof(Release), typeof(Video), typeof(Book), typeof(Game), typeof(Station) });
            var stream = new MemoryStream();
            serializer.WriteObject(stream, item);
            // The stream is rewound so that ReadObject reads from the start what WriteObject has
            // just written.
            stream.Position = 0;
            var restored = (HubItem)serializer.ReadObject(stream);

            Assert.Contains(link, item.DetailUrl);
            Assert.Equal(placeType, item.DetailPlaceType);
            Assert.NotEqual("", item.Description);
            // Six fields are compared between the original and the copy that went through the
            // serializer.
            Assert.Equal(new object[] { item.Id, item.Name, item.Description, item.DetailUrl, item.Channel, item.DetailPlaceType },
                new object[] { restored.Id, restored.Name, restored.Description, restored.DetailUrl, restored.Channel, restored.DetailPlaceType });
        }

        [Fact]
        public async Task PlaceWithoutProviders_IsLeftOutOfTheHubsAndTheSearch()
        {
            DataService.providersForPlace = (await new DataService().AvailablePlaces()).Where(p => p.Place == Place.Video).ToList();
            // Only Video is left, and only with Acetrax, so the Viewster channels leave the Video
            // hub and the other places leave the hubs and the search.
            DataService.providersForPlace[0].Providers = new List<Provider> { Provider.Acetrax };

            // The spotlight keeps About, Video and Weather, and Video is the only place group
            // after it.
            Assert.Equal("Spotlight=About,Video,Weather;Video=Top rentals", Show(await new DataService().GetChannelsForHome()));
            Assert.Equal("Top rentals=v1,v2;New in store=v1,v3;Browse=ag1,ag2", Show(await new ChannelDataService().GetChannelItems(Place.Video, null)));
            // Music has no providers now, so its hub is empty, and a search that matched only
            // books finds nothing.
            Assert.Equal("", Show(await new ChannelDataService().GetChannelItems(Place.Music, null)));
            Assert.Equal("", Show(await new SearchDataService().Search("harbour", null)));
            Assert.Equal("Video=v3,v1", Show(await new SearchDataService().Search("long", null)));
            // Without Music in the list, MyMusic is reported as unavailable.
            Assert.False(await new DataService().IsMyMusicAvailable());
        }

        [Fact]
        public async Task HomeHub_AfterFailedRequests_KeepsOnlyTheSpotlight()
        {
            // The places are fetched while the host still points at the stub server, so the list
            // is already held when the requests below fail.
            await new DataService().AvailablePlaces();
            string host = Settings.Host;
            // The host is moved away from the stub server's localhost, so every request after this
            // fails; it is restored in finally.
            Settings.Host = "127.0.0.2";
            try
            {
                var groups = (await new DataService().GetChannelsForHome()).ToList();

                // The spotlight still lists every tile, but each tile after About is a
                // PlaceholderChannel, and no place groups follow.
                Assert.Equal("Spotlight=About,Music,Games,Books,Video,Software,Support,Deals,Services,Weather", Show(groups));
                Assert.All(groups[0].Items.Skip(1), c => Assert.IsType<PlaceholderChannel>(c));
            }
            finally
            {
                Settings.Host = host;
            }
        }
    }
}
