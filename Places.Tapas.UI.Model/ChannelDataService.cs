/*
 * Routes requests for channel content to the inherited DataService loader that matches a Place,
 * and returns an empty result for places it does not handle. The overloads that take a Type first
 * map it to a Place through PlacesThemeTypesConverter. The flat variants await the grouped result
 * and merge every group's items into one sequence.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Places.Framework.Model;

namespace Places.Tapas.UI.Model
{
    public class ChannelDataService : DataService
    { 
        public Task<IEnumerable<HubItem>> GetChannelItemsExcept(HubItem item)
        {
            // item must not be null: the switch reads it before any task exists, so that failure
            // is thrown straight to the caller. Radio is handled here even though GetChannelItems
            // has no Radio case.
            switch (item.DetailPlaceType)
            {
                case Place.Game:
                    return GameMediaItems(item);
                case Place.Music:
                    return GetReleasesRelated(item);
                case Place.Book:
                    return GetDataFromBook(item);
                case Place.Video:
                    return GetVideoExcept(item);
                case Place.Radio:
                    return GetDataFromRadio(item);
                default:
                    return Task.FromResult(Enumerable.Empty<HubItem>());
            }
        }

        public Task<IEnumerable<ChannelGroup<HubItem>>> GetChannelItems(Type type, object theme)
        {
            // A type with no mapping throws NotSupportedException synchronously here, because this
            // method is not async.
            var place = PlacesThemeTypesConverter.GetPlaceByType(type);
            return GetChannelItems(place, theme);
        }

        public Task<IEnumerable<ChannelGroup<HubItem>>> GetChannelItems(Place place, object theme)
        {
            switch (place)
            {
                case Place.Game:
                    return GetGameChannels(theme);
                case Place.Music:
                    return GetMusicChannels(theme);
                case Place.MyMusic:
                    return GetMyMusicChannels(theme);
                case Place.Book:
                    return GetBooksChannels(theme);
                case Place.Video:
                    return GetVideoOnDemandChannelGroupsWithGenresAsync(theme);
                case Place.App:
                    return GetSoftwareGroup(theme);
                case Place.Product:
                    return GetProductGroup(theme);
                case Place.Support:
                    return GetSupportGroup(theme);
                case Place.Service:
                    return GetServiceGroup(theme);
                case Place.Weather:
                    return GetForecastChannels(theme);
                default:
                    return Task.FromResult(Enumerable.Empty<ChannelGroup<HubItem>>());
            }
        }

        public async Task<IEnumerable<HubItem>> GetChannelFlatItems(Type type, object theme)
        {
            var place = PlacesThemeTypesConverter.GetPlaceByType(type);
            // Because this overload is async, the NotSupportedException for an unmapped type comes
            // back inside the returned task instead.
            return await GetChannelFlatItems(place, theme);
        }

        public async Task<IEnumerable<HubItem>> GetChannelFlatItems(Place place, object theme)
        {
            var result = await GetChannelItems(place, theme);
            // Items keep group order, so groups of 2 and 3 items give 5 items. The flattening runs
            // lazily when the result is enumerated.
            return result.SelectMany(cg => cg.Items, (cg, hi) => hi);
        }
    }
}
