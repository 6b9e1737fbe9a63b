/*
 * Builds the hub channel groups for the books, games and weather-forecast sections. Each public
 * method starts its data requests together and awaits them all with Task.WhenAll, so reading each
 * task's Result afterwards does not block. Books and games pass their responses to the class's
 * LoadGroup helpers and drop any group that comes back null or empty. The forecast method builds
 * two groups by hand, one daily and one hourly, from a single response. Each forecast group ends
 * with a MoreItem whose detail is copied from that list's last item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Places.Framework.BusinessLogic.Book;
using Places.Framework.BusinessLogic.Forecast;
using Places.Framework.BusinessLogic.Game;
using Places.Framework.Model;
using Places.Framework.Model.Book;
using Places.Framework.Model.Game;
using Windows.ApplicationModel.Resources;

namespace Places.Tapas.UI.Model
{
    public partial class DataService
    {
        #region Methods

        /// <summary>
        /// Get Books Channels
        /// </summary>
        /// <param name="theme"></param>
        /// <returns></returns>
        public async Task<IEnumerable<ChannelGroup<HubItem>>> GetBooksChannels(object theme)
        {

            var resource = new ResourceLoader();

            // Both requests start before anything is awaited, so they run concurrently. The
            // WhenAll below waits for both of them.
            var requestTags = TagListForBooks();
            var requestSubjects = SubjectListForBooks();

            var tasks = new Task[] { requestTags, requestSubjects };
            await Task.WhenAll(tasks);

            var genres = new List<ChannelGroup<HubItem>>();

            const Place sourcePlace = Place.Book;
            const ChannelsType channelNumber = ChannelsType.Tag;

            foreach (var tag in requestTags.Result)
            {
                // Each tag's books are awaited inside the loop, so the tags are fetched one after
                // another rather than in parallel. With N tags that means N sequential round trips
                // after the initial pair.
                var rep = await tag.GetBooks(OrderField.PublicationDate, OrderDirection.Descending, 1, 8);
                var group = LoadGroup(rep, o => o.Response.Books.Books, tag.Name, sourcePlace,
                    channelNumber, Provider.Txtr, tag.Id, theme, true, MAX_GENERIC_ITEMS_OCCURENCES);

                // A tag that yields no group, or an empty one, is skipped so that it never appears
                // as a blank channel. Count() enumerates Items to decide this.
                if (group != null && group.Items.Count() > 0)
                    genres.Add(group);
            }

            const Place bookPlace = Place.Book;
            const ChannelsType bookChannelNumber = ChannelsType.BookTags;

            // The subject list becomes one browse group titled from the "ChannelBrowse" resource.
            // It uses the BookTags channel type rather than Tag, and passes false where the tag
            // groups pass true.
            var subjectGroup = LoadGroupFromGenreList(requestSubjects.Result,
                resource.GetString("ChannelBrowse"), bookPlace, bookChannelNumber, theme,
                false);

            // Added without a check, because the filter on the return line removes it if it is
            // null or has no items.
            genres.Add(subjectGroup);

            // Returns a deferred query over genres, so the null and empty filter runs each time
            // the caller enumerates the result.
            return from o in genres where o != null && o.Items.Count() > 0 select o;
        }

        /// <summary>
        /// Get Game Channels
        /// </summary>
        /// <param name="theme"></param>
        /// <returns></returns>
        public async Task<IEnumerable<ChannelGroup<HubItem>>> GetGameChannels(object theme)
        {

            var resource = new ResourceLoader();
            var game = new Game();

            // All four category requests share one Game instance and run concurrently until the
            // WhenAll below.
            var requestNew = GameExtension.GetNew(game);
            var requestCasual = GameExtension.GetCasual(game);
            var requestFamily = GameExtension.GetFamily(game);
            var requestEnthusiast = GameExtension.GetEnthusiast(game);

            var tasks = new Task[] { requestNew, requestCasual, requestFamily, requestEnthusiast };
            await Task.WhenAll(tasks);

            const int componentCount = 4;
            const Place place = Place.Game;

            const ChannelsType channelCategoryNumberNew = ChannelsType.WildtangentNew;
            const ChannelsType channelCategoryNumberCasual = ChannelsType.WildtangentCasual;
            const ChannelsType channelCategoryNumberFamily = ChannelsType.WildtangentFamily;
            const ChannelsType channelCategoryNumberEnthusiast = ChannelsType.WildtangentEnthusiast;

            // The array order fixes the display order: new, casual, family, then enthusiast. Every
            // game group passes an empty channel id.
            var components = new ChannelGroup<HubItem>[componentCount]
            {
                LoadGroup(requestNew.Result, o => o.Response.Games.Games, resource.GetString("ChannelNewGames"),
                    place, channelCategoryNumberNew, Provider.Wildtangent, string.Empty, theme, true,
                    MAX_GENERIC_ITEMS_OCCURENCES),

                LoadGroup(requestCasual.Result, o => o.Response.Games.Games, resource.GetString("ChannelCasual"), place,
                    channelCategoryNumberCasual, Provider.Wildtangent, string.Empty, theme, true,
                    MAX_GENERIC_ITEMS_OCCURENCES),

                LoadGroup(requestFamily.Result, o => o.Response.Games.Games, resource.GetString("ChannelFamily"),
                    place, channelCategoryNumberFamily, Provider.Wildtangent, string.Empty, theme, true,
                    MAX_GENERIC_ITEMS_OCCURENCES),

                LoadGroup(requestEnthusiast.Result, o => o.Response.Games.Games,
                    resource.GetString("ChannelEnthusiast"), place, channelCategoryNumberEnthusiast, Provider.Wildtangent,
                    string.Empty, theme, true, MAX_GENERIC_ITEMS_OCCURENCES)
            };

            // Unlike the books method, the filtered groups are materialized with ToList, so the
            // caller gets a fixed list.
            return
                (from o in components
                where o != null && o.Items.Count() > 0
                select o).ToList();
        }

        /// <summary>
        /// Get Forecast Channels
        /// </summary>
        /// <param name="theme"></param>
        /// <returns></returns>
        public async Task<IEnumerable<ChannelGroup<HubItem>>> GetForecastChannels(object theme)
        {
            var resource = new ResourceLoader();

            var forecastHelper = new ForecastHelper();
            var requestForecast = forecastHelper.GetForecastResponse(false);

            var tasks = new Task[] { requestForecast };
            await Task.WhenAll(tasks);

            var groups = new List<ChannelGroup<HubItem>>();
            var group = new ChannelGroup<HubItem>();
            var items = new List<HubItem>();
            group.Channel = ChannelsType.None;
            group.GroupName = resource.GetString("ForecastDailyGroupName");
            // Both forecast groups use Weather, ChannelsType.None and a null channelID, and each
            // is added even when it holds no items.
            group.Place = Place.Weather;
            group.ChannelID = null;
            group.GroupProvider = Provider.AccuWeather;

            // The current conditions become the first item of the daily group, ahead of every
            // daily entry.
            var forecastConditions = requestForecast.Result.Response.Forecast.CurrentConditions;

            var forecastCurrent = new Places.Framework.Model.Forecast.Forecast();
            //Forecast
            forecastCurrent.ImageHqUrl = ForecastHelper.BaseForecastImagePath +
                                                      forecastConditions.IconIndex + ".png";
            forecastCurrent.Location = requestForecast.Result.Response.Forecast.Location.City;
            forecastCurrent.Description = forecastConditions.Description;
            forecastCurrent.Name = forecastConditions.Description;
            forecastCurrent.Temp = forecastConditions.Temperature;
            forecastCurrent.IsDay = true;
            forecastCurrent.TimeStr = requestForecast.Result.Response.Forecast.Time;

            forecastCurrent.Provider = Provider.AccuWeather;


            // The current-conditions tile spans two columns and two rows, so it is larger than the
            // other forecast tiles.
            var forecastCurrentItem = new HubItem(forecastCurrent, ChannelsType.ForecastDaily, null, theme);
            forecastCurrentItem.IdentityColSpan = 2;
            forecastCurrentItem.IdentityRowSpan = 2;
            items.Add(forecastCurrentItem);

            // The first daily entry is dropped: the first pass through the loop only sets this
            // flag. For example, 5 daily entries add 4 items after the current-conditions item.
            var isFirstIgnored = false;

            foreach (var daily in requestForecast.Result.Response.Forecast.DailyForecastList.DailyForecast)
            {

                if (isFirstIgnored)
                {
                    var forecast = new Places.Framework.Model.Forecast.Forecast();
                    forecast.Provider = Provider.AccuWeather;
                    //Forecast
                    forecast.ImageHqUrl = ForecastHelper.BaseForecastImagePath +
                                          daily.DayTime.IconIndex + ".png";
                    forecast.Name = daily.DayTime.Description;
                    forecast.DateStr = daily.Date;
                    forecast.IsDay = true;

                    items.Add(new HubItem(forecast, ChannelsType.ForecastDaily, null, theme));
                }
                else
                {
                    isFirstIgnored = true;
                }
            }

            // items already holds the non-null current-conditions item at this point, so this
            // check always passes. The MoreItem is therefore always appended, carrying the detail
            // of the last daily item.
            if (items.First() != null)
            {
                items.Add(new MoreItem(string.Empty, items.Last().Detail, ChannelsType.ForecastDaily, string.Empty, theme));
            }

            group.Items = items;
            groups.Add(group);

            var groupHourly = new ChannelGroup<HubItem>();
            var itemsHourly = new List<HubItem>();
            groupHourly.Channel = ChannelsType.None;
            groupHourly.GroupName = resource.GetString("ForecastHourlyGroupName");
            groupHourly.Place = Place.Weather;
            groupHourly.ChannelID = null;
            groupHourly.GroupProvider = Provider.AccuWeather;

            // Unlike the daily list, no hourly entry is skipped, and there is no large leading
            // tile.
            foreach (var hourly in requestForecast.Result.Response.Forecast.HourlyForecastList.HourlyForecast)
            {
                var forecast = new Places.Framework.Model.Forecast.Forecast();
                forecast.Provider = Provider.AccuWeather;
                //Forecast
                forecast.ImageHqUrl = ForecastHelper.BaseForecastImagePath +
                                      hourly.IconIndex + ".png";
                forecast.Name = hourly.Description;
                forecast.TimeStr = hourly.Time;
                forecast.IsDay = true;

                var forecastHourly = new HubItem(forecast, ChannelsType.ForecastHourly, null, theme);

                itemsHourly.Add(forecastHourly);
            }

            //Más
            if (itemsHourly.FirstOrDefault() != null)
            {
                // The hourly MoreItem uses ChannelsType.ForecastDaily, the same type as the daily
                // group's MoreItem.
                itemsHourly.Add(new MoreItem(String.Empty, itemsHourly.Last().Detail, ChannelsType.ForecastDaily, String.Empty, theme));
            }

            groupHourly.Items = itemsHourly;
            groups.Add(groupHourly);

            // The result always holds exactly two groups, daily first and hourly second.
            return groups;
        }
        #endregion

    }
}
