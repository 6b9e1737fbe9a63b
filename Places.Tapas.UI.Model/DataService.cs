/*
 * Turns service responses and plain item lists into ChannelGroup objects for the hub, wrapping
 * each PlaceItem in a HubItem that carries a channel type, a channel id and a theme. The HubItem
 * builders follow one pattern. They return null when the response status is not Ok or the list is
 * null. Otherwise they fill the group's metadata, materialize the items and, when asked, cut the
 * list down and append a MoreItem built from the last kept item. They differ in the cut threshold
 * and in whether each item's own Id or a caller-given id becomes the channel id, while a separate
 * overload splits Channel results into spotlight and regular items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Places.Framework.Model;
using System.Net.Http;
using System.Threading.Tasks;
using Places.Framework.BusinessLogic;
using Places.Framework.BusinessLogic.Book;
using Places.Framework.BusinessLogic.Music;
using Places.Framework.BusinessLogic.Video.Acetrax;
using Places.Framework.BusinessLogic.Video.Viewster;
using Windows.Storage;

namespace Places.Tapas.UI.Model
{
    public partial class DataService
    {
        /// <summary>
        /// Flattens every item of every genre group for the video's theme and drops those whose
        /// Detail.Id matches the given video; an item listed in several groups stays once per
        /// group.
        /// </summary>
        protected async Task<IEnumerable<HubItem>> GetVideoExcept(HubItem video)
        {
            var videoGroups = await GetVideoOnDemandChannelGroupsWithGenresAsync(video.Theme);
            return videoGroups.SelectMany(x => x.Items).Where(x => x.Detail.Id != video.Detail.Id).ToList();
        }
        protected ChannelGroup<HubItem> LoadGroup<K>(ResponseDocument<K> result,
            Func<ResponseDocument<K>, IEnumerable<PlaceItem>> retrieve, string name, Place place, ChannelsType ct,Provider groupProvider,string channelID, object theme,
            bool addMoreItem, int maxOccurences)
            where K : Response
        {
            // A missing Response is treated like a failed status and yields null, so callers must
            // skip null groups, for example with HasItems.
            if (result.Response != null && ResponseStatusType.Ok.Equals(result.Response.Status))
            {
                var group = new ChannelGroup<HubItem>();
                group.GroupName = name;
                group.Channel = ct;
                group.Place = place;
                group.ChannelID = channelID;
                group.GroupProvider = groupProvider;
                var items = retrieve(result) ?? Enumerable.Empty<PlaceItem>();
                group.Items = items.Select(item => new HubItem(item, ct,channelID, theme)).ToArray();

                // When the caller passes Provider.Unknown, the group takes the provider of its
                // first item. An empty group keeps Unknown.
                if (group.GroupProvider == Provider.Unknown && group.Items.Count() > 0)
                {
                    group.GroupProvider = group.Items.First().Detail.Provider;
                }
                // With maxOccurences 8, a list of 12 becomes 8 items plus a MoreItem, 9 in all;
                // exactly 8 items also gain a MoreItem, while 7 are left as they are.
                if (addMoreItem && group.Items.Count() >= maxOccurences)
                {
                    group.Items = group.Items.Take(maxOccurences);
                    // Last() reads the final kept item after Take, so the MoreItem carries that
                    // item's Detail.
                    group.Items = group.Items.Concat(new MoreItem[] { new MoreItem(name, group.Items.Last().Detail, ct, channelID, theme) });
                }
                return group;
            }
            return null;
        }
        private ChannelGroup<HubItem> LoadGroupForGenres<K>(ResponseDocument<K> result,
           Func<ResponseDocument<K>, IEnumerable<PlaceItem>> retrieve, string name, Place place, ChannelsType ct, object theme,
           bool addMoreItem)
           where K : Response
        {
            if (ResponseStatusType.Ok.Equals(result.Response.Status))
            {
                var group = new ChannelGroup<HubItem>();
                group.GroupName = name;
                group.Channel = ct;
                group.Place = place;
                var items = retrieve(result) ?? Enumerable.Empty<PlaceItem>();
                // Each HubItem takes its own item Id as the channel id, unlike LoadGroup, which
                // gives one channelID to all items.
                group.Items = items.Select(item => new HubItem(item, ct, item.Id, theme)).ToArray();
                // The cut only happens above nine: 10 items become 8 plus a MoreItem, while 9
                // items stay 9 with no MoreItem.
                if (group.Items.Count() > 9)
                {
                    if (addMoreItem)
                    {
                        group.Items = group.Items.Take(8);
                        // The group name doubles as the MoreItem's channel id here.
                        group.Items = group.Items.Concat(new MoreItem[] { new MoreItem(name, group.Items.Last().Detail, ct, name, theme) });
                    }
                }
                return group;
            }
            return null;
        }
        private ChannelGroup<Places.Framework.Model.Channel> LoadGroup<K>(ResponseDocument<K> result,
            Func<ResponseDocument<K>, IEnumerable<Places.Framework.Model.Channel>> retrieve, string name, Place place)
            where K : Response
        {
            if (ResponseStatusType.Ok.Equals(result.Response.Status))
            {
                var items = (retrieve(result) ?? Enumerable.Empty<Places.Framework.Model.Channel>()).ToArray();
                var group = new ChannelGroup<Places.Framework.Model.Channel>();
                group.GroupName = name;
                group.Place = place;
                // Both sequences are filters over the same materialized array, so each item lands
                // in exactly one of them by its IsSpotlight flag.
                group.Items = items.Where(item => !item.IsSpotlight);
                group.SpotlightItem = items.Where(item => item.IsSpotlight);
                return group;
            }
            // A failed request gives an empty group, which the home hub leaves out.
            return new ChannelGroup<Places.Framework.Model.Channel>();
        }
        private ChannelGroup<HubItem> LoadGroupFromList(IEnumerable<PlaceItem> result,
            string name, Place place, ChannelsType ct, Provider groupProvider, string channelID, object theme, bool addMoreItem)
        {
            if (result != null)
            {
                var group = new ChannelGroup<HubItem>();
                group.GroupName = name;
                group.ChannelID = channelID;
                group.Items = result.Select(item => new HubItem(item, ct, channelID, theme)).ToArray();
                // At 8 or more items with addMoreItem set, the group holds the first 8 plus a
                // MoreItem; below 8 nothing is added.
                if (group.Items.Count() >= 8)
                {
                    if (addMoreItem)
                    {
                        group.Items = group.Items.Take(8);
                        group.Items = group.Items.Concat(new MoreItem[] { new MoreItem(name, group.Items.Last().Detail, ct, channelID, theme) });
                    }
                }
                group.Channel = ct;
                group.Place = place;
                group.GroupProvider = groupProvider;
                return group;
            }
            return null;
        }
        private ChannelGroup<HubItem> LoadGroupFromGenreList(IEnumerable<PlaceItem> result,
           string name, Place place, ChannelsType ct, object theme, bool addMoreItem)
        {
            if (result != null)
            {
                var group = new ChannelGroup<HubItem>();
                group.GroupName = name;
                group.Items = result.Select(item => new HubItem(item, ct, item.Id, theme)).ToArray();

                if (group.Items.Count() > 0)
                {
                    // No provider is passed in here, so it always comes from the first item; an
                    // empty list leaves GroupProvider untouched.
                    group.GroupProvider = group.Items.First().Detail.Provider;
                }

                if (group.Items.Count() >= 8)
                {
                    if (addMoreItem)
                    {
                        group.Items = group.Items.Take(8);
                        group.Items = group.Items.Concat(new MoreItem[] { new MoreItem(name, group.Items.Last().Detail, ct, name, theme) });
                    }
                }
                group.Channel = ct;
                group.Place = place;
                return group;
            }
            return null;
        }
        private static bool HasItems(ChannelGroup<HubItem> o)
        {
            // Counts the group itself as a sequence; null and empty groups both give false.
            return o != null && o.Count() > 0;
        }

        public static async Task UpdateClientCountryAndLanguage()
        {
            // A fresh DataService instance lets this static method call the instance method
            // SetCountry; the returned task completes when SetCountry's does.
            await new DataService().SetCountry();
        }
    }
}
