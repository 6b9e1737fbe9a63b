/*
 * Builds the home screen's list of channel groups. It registers the device, reads the available
 * places and starts one channel request for each place that is present, plus a forecast request
 * that always starts. After all requests finish, it builds a spotlight group of one entry per area
 * and then one group per available place, attaching provider lists to the music, software, video,
 * book and game groups. Groups that end up null or empty are left out of the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Places.Framework.BusinessLogic;
using Places.Framework.BusinessLogic.Channel;
using Places.Framework.Model;
using Windows.ApplicationModel.Resources;

namespace Places.Tapas.UI.Model
{
	public partial class DataService
	{

		/// <summary>
		/// Returns the spotlight group first, then groups in this order: top picks, support, deals,
		/// music, software, services, video, books, games. This order differs from the order the
		/// requests are started and from the spotlight entries, so reorder each list on its own.
		/// </summary>
		public async Task<IEnumerable<ChannelGroup<Channel>>> GetChannelsForHome()
        {
            // Device registration is awaited to completion before the place list is fetched or any
            // channel request starts.
            await RegisterDevice();
            var channel = new Channel();
            var stringResources = new ResourceLoader();
            var availablePlaces = await AvailablePlaces();
            #region Looking existence of places and decisions about extracting channels
			// Each task stays null when its place is not available, and later code relies on that
			// null. ForecastHome is the only task that is assigned unconditionally.
			Task<ResponseDocument<ChannelsResponse>> MusicHomeTask = null,
			SoftwareHomeTask = null,
			DealsHomeTask = null,
			ServiceHomeTask = null,
			VideoHomeTask = null,
			BooksHomeTask = null,
			GameHomeTask = null,
			SupportHomeTask = null,
			TopPicksHomeTask = null,
			ForecastHome = null;
            // List.Find returns null when no entry matches, so each of these checks is only a
            // presence test for one place. The same tests are repeated when the groups are built
            // further down.
            if (availablePlaces.Find(o => o.Place == Framework.Model.Place.Support) != null)
            {
				SupportHomeTask = channel.GetSupportChannelsForHome();
            }
            if (availablePlaces.Find(o => o.Place == Framework.Model.Place.Product) != null)
            {
                DealsHomeTask = channel.GetProductChannelsForHome();
            }
            if (availablePlaces.Find(o => o.Place == Framework.Model.Place.Music) != null)
            {
                MusicHomeTask = channel.GetMusicChannelsForHome();
            }
            if (availablePlaces.Find(o => o.Place == Framework.Model.Place.App) != null)
            {
                SoftwareHomeTask = channel.GetSoftwareChannelsForHome();
            }
            if (availablePlaces.Find(o => o.Place == Framework.Model.Place.Service) != null)
            {
                ServiceHomeTask = channel.GetServiceChannelsForHome();
            }
            if (availablePlaces.Find(o => o.Place == Framework.Model.Place.Video) != null)
            {
                VideoHomeTask = channel.GetVideoChannelsForHome();
            }
            if (availablePlaces.Find(o => o.Place == Framework.Model.Place.Book) != null)
            {
                BooksHomeTask = channel.GetBookChannelsForHome();
            }
            if (availablePlaces.Find(o => o.Place == Framework.Model.Place.Game) != null)
            {
                GameHomeTask = channel.GetGameChannelsForHome();
            }
            if (availablePlaces.Find(o => o.Place == Framework.Model.Place.Toppics) != null)
            {
                TopPicksHomeTask = channel.GetTopPicksChannelsForHome();
            }
            // The forecast request is started whether or not any place is available.
            ForecastHome = channel.GetForecastChannelForHome();
            #endregion
            #region Requesting

			TaskList<ResponseDocument<ChannelsResponse>> tasks = new TaskList<ResponseDocument<ChannelsResponse>>();
			// All ten task variables are passed here, including those left null for missing
			// places.
			tasks.AddTask(new Task<ResponseDocument<ChannelsResponse>>[] {  MusicHomeTask,   
                                                                            VideoHomeTask, 
                                                                            GameHomeTask,
                                                                            BooksHomeTask,
                                                                            SoftwareHomeTask,
                                                                            DealsHomeTask,
                                                                            SupportHomeTask,
                                                                            ServiceHomeTask,
                                                                            TopPicksHomeTask,
                                                                            ForecastHome});

			// If any of the awaited requests faults, Task.WhenAll rethrows and the method fails
			// here without returning any groups. The .Result reads further down expect these
			// requests to have finished at this point.
			await Task.WhenAll(tasks.Tasks.ToArray());

            #endregion
            #region Setting up spotlight channel

            // The spotlight group is built locally rather than from a response. Its title comes
            // from the string resources.
            ChannelGroup<Channel> spotlightGroup = new ChannelGroup<Channel>()
            {
                Channel = Framework.Model.ChannelsType.SpotlightChannel,
                Place = Framework.Model.Place.Spotlight,
                GroupName = stringResources.GetString("_ChannelSpotlightPlaces")
            };

            // The about channel comes first and is awaited inline. Each Create call receives the
            // task for its area, which may be null when the place is missing. Top picks has no
            // spotlight entry, and the forecast entry is tagged with Place.Weather rather than a
            // forecast place.
            spotlightGroup.Items = new[] {
                                        await GetAboutChannel(),  //Welcome
                                        Create(stringResources.GetString("SpotlightMusic"),                Framework.Model.Place.Music,            MusicHomeTask       ),  // Music
                                        Create(stringResources.GetString("SpotlightGames"),                Framework.Model.Place.Game,             GameHomeTask        ),  // Games
                                        Create(stringResources.GetString("SpotlightBooks"),                Framework.Model.Place.Book,             BooksHomeTask       ),  // Books
                                        Create(stringResources.GetString("SpotlightVideo"),                Framework.Model.Place.Video,            VideoHomeTask       ),  // Video
                                        Create(stringResources.GetString("SpotlightSoftware"),             Framework.Model.Place.App,         SoftwareHomeTask),  // Software
                                        Create(stringResources.GetString("SpotlightSupport"),              Framework.Model.Place.Support,          SupportHomeTask     ),  // Support
                                        Create(stringResources.GetString("SpotlightDeals"),                Framework.Model.Place.Product,    DealsHomeTask       ),  // Deals
                                        Create(stringResources.GetString("SpotlightService"),              Framework.Model.Place.Service,          ServiceHomeTask     ),  // Services
                                        Create(stringResources.GetString("SpotlightForecast"),             Framework.Model.Place.Weather,          ForecastHome        )}; // Forecast

            // Entries that Create marked as hidden are dropped here. Where is lazy, so the filter
            // runs each time Items is enumerated.
            spotlightGroup.Items = spotlightGroup.Items.Where(o => o.Hidden == false);

            #endregion

            #region Requesting
            // The spotlight group is always the first element, whatever else is added.
            List<ChannelGroup<Channel>> channelGroups = new List<ChannelGroup<Channel>>()
                                                    {
                                                        spotlightGroup
                                                    };
	        // The selector returns an empty list when the response document is null, so that case
	        // still builds a group with no items. The final filter then removes it.
	        if (availablePlaces.Find(o => o.Place == Framework.Model.Place.Toppics) != null)
                channelGroups.Add(LoadGroup(TopPicksHomeTask.Result, o => (o != null) ? o.Response.Channels.Channels : new List<Channel>(), stringResources.GetString("_ChannelTopPicks"), Framework.Model.Place.Toppics));
            if (availablePlaces.Find(o => o.Place == Framework.Model.Place.Support) != null)
                channelGroups.Add(LoadGroup(SupportHomeTask.Result, o => o != null ? o.Response.Channels.Channels : new List<Channel>(), stringResources.GetString("_ChannelSupportPlaces"), Framework.Model.Place.Support));
            if (availablePlaces.Find(o => o.Place == Framework.Model.Place.Product) != null)
                channelGroups.Add(LoadGroup(DealsHomeTask.Result, o => o != null ? o.Response.Channels.Channels : new List<Channel>(), stringResources.GetString("_ChannelProdPlaces"), Framework.Model.Place.Product));
            if (availablePlaces.Find(o => o.Place == Framework.Model.Place.Music) != null)
            {
                // Music, software, video, book and game groups also get a provider list. Each list
                // is awaited one after another, only after all channel requests have completed.
                ChannelGroup<Channel> GrpMusic = LoadGroup(MusicHomeTask.Result, o => o != null ? o.Response.Channels.Channels : new List<Channel>(), stringResources.GetString("_ChannelMusicPlaces"), Framework.Model.Place.Music);
                GrpMusic.Providers = await ProvidersForPlaces(Framework.Model.Place.Music);
                channelGroups.Add(GrpMusic);
            }
            if (availablePlaces.Find(o => o.Place == Framework.Model.Place.App) != null)
            {
                ChannelGroup<Channel> GrpSoftware = LoadGroup(SoftwareHomeTask.Result, o => o != null ? o.Response.Channels.Channels : new List<Channel>(), stringResources.GetString("_ChannelSoftsPlaces"), Framework.Model.Place.App);
                GrpSoftware.Providers = await ProvidersForPlaces(Framework.Model.Place.App);
                channelGroups.Add(GrpSoftware);
            }
            if (availablePlaces.Find(o => o.Place == Framework.Model.Place.Service) != null)
                channelGroups.Add(LoadGroup(ServiceHomeTask.Result, o => o != null ? o.Response.Channels.Channels : new List<Channel>(), stringResources.GetString("_ChannelServicesPlaces"), Framework.Model.Place.Service));
            if (availablePlaces.Find(o => o.Place == Framework.Model.Place.Video) != null)
            {
                ChannelGroup<Channel> GrpVideo = LoadGroup(VideoHomeTask.Result, o => (o != null) ? o.Response.Channels.Channels : new List<Channel>(), stringResources.GetString("_ChannelVideoPlaces"), Framework.Model.Place.Video);
                GrpVideo.Providers = await ProvidersForPlaces(Framework.Model.Place.Video);
                channelGroups.Add(GrpVideo);
            }
            if (availablePlaces.Find(o => o.Place == Framework.Model.Place.Book) != null)
            {
                ChannelGroup<Channel> GrpBooks = LoadGroup(BooksHomeTask.Result, o => (o != null) ? o.Response.Channels.Channels : new List<Channel>(), stringResources.GetString("_ChannelBookPlaces"), Framework.Model.Place.Book);
                GrpBooks.Providers = await ProvidersForPlaces(Framework.Model.Place.Book);
                channelGroups.Add(GrpBooks);
            }
            // Games is the only place with extra guards. The group is added only when the task,
            // its result, the response and the response's channel collection are all non-null.
            // With any of them null, no games group is built at all.
            if (availablePlaces.Find(o => o.Place == Framework.Model.Place.Game) != null && GameHomeTask != null && GameHomeTask.Result != null && GameHomeTask.Result.Response != null && GameHomeTask.Result.Response.Channels != null)
            {
                ChannelGroup<Channel> GrpGames = LoadGroup(GameHomeTask.Result, o => o != null ? o.Response.Channels.Channels : new List<Channel>(), stringResources.GetString("_ChannelGamePlaces"), Framework.Model.Place.Game);
                GrpGames.Providers = await ProvidersForPlaces(Framework.Model.Place.Game);
                channelGroups.Add(GrpGames);
            }
            #endregion
            // Removes null groups and groups with no items. For example, a place whose response
            // returned zero channels produces a group that is dropped here. The spotlight group is
            // dropped only when every entry, including the about channel, was hidden.
            return channelGroups.Where(o => o != null && o.Items != null && o.Items.Count() > 0);
        }
	}
}
