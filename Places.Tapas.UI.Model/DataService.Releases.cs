/*
 * Fetches release lists for a channel and turns each release into a HubItem carrying the channel,
 * channel ID and theme it was asked for. Both methods choose a query by channel type. New and top
 * releases come back as a plain list without paging. Recommended, weekly, yearly and tag channels
 * return a response document whose status must be Ok. GetReleasesRelated builds a short list of
 * siblings for a release being shown, GetReleases serves paged browsing of the same channels, and
 * any other channel yields an empty result.
 */
using Places.Framework.BusinessLogic.Music;
using Places.Framework.BusinessLogic.Video;
using Places.Framework.Model;
using Places.Framework.Model.Music;
using Places.Framework.Model.Video;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Places.Tapas.UI.Model
{
    public partial class DataService
    {
        public async Task<IEnumerable<HubItem>> GetReleasesRelated(HubItem release)
        {
            var releases = new Release();
            ResponseDocument<ReleasesResponse> response = null;
            List<Release> pagelessResponse = null;

            // Only the first 20 items are requested; the new and top queries take a count instead
            // of page parameters.
            switch (release.Channel)
            {
                case ChannelsType.SevendigitalNewReleases: pagelessResponse = await releases.GetNew(20);
                    break;
                case ChannelsType.SevendigitalTop: pagelessResponse = await releases.GetTop(20);
                    break;
                case ChannelsType.SevendigitalRecommended: response = await releases.GetRecommended(1, 20);
                    break;
                case ChannelsType.SevendigitalWeeklyReleaseChart: response = await releases.GetWeekChart(1, 20);
                    break;
                case ChannelsType.SevendigitalBestOfYear: response = await releases.GetYearChart(1, 20);
                    break;
                case ChannelsType.SevendigitalTags:
                    var tags = await TagsListForAudio();
                    // The break inside the match leaves only the loop, and the outer break then
                    // leaves the switch. If no tag Id equals ChannelID, response stays null and
                    // the method returns empty.
                    foreach (var tag in tags)
                        if (tag.Id.Equals(release.ChannelID))
                        {
                            response = await tag.GetReleases(1, 20);
                            break;
                        }
                    break;
                default: break;
            }

            // A response whose status is not Ok falls through to the empty result, because
            // pagelessResponse is null for these channels. The Where drops the release being
            // shown, so a page of 20 that contains it yields 19 items.
            if (response != null && ResponseStatusType.Ok.Equals(response.Response.Status))
                return response.Response.Releases.Releases
                    .Where(o => !o.Id.Equals(release.Detail.Id))
                    .Select(v => new HubItem(v, release.Channel, release.ChannelID, release.Theme));

            if (pagelessResponse != null)
                return pagelessResponse
                    .Where(o => !o.Id.Equals(release.Detail.Id))
                    .Select(v => new HubItem(v, release.Channel, release.ChannelID, release.Theme));

            return Enumerable.Empty<HubItem>();
        }

        public async Task<IPagedResponse<HubItem>> GetReleases(ChannelsType channel, string channelID, int pageNumber, int pageSize, object theme)
        {
            var releases = new Release();
            ResponseDocument<ReleasesResponse> response = null;
            List<Release> pagelessResponse = null;

            switch (channel)
            {
                // New and top ignore pageNumber and pageSize and fetch 50, so every page of these
                // channels returns the same list.
                case ChannelsType.SevendigitalNewReleases: pagelessResponse = await releases.GetNew(50);
                    break;
                case ChannelsType.SevendigitalTop: pagelessResponse = await releases.GetTop(50);
                    break;
                case ChannelsType.SevendigitalRecommended: response = await releases.GetRecommended(pageNumber, pageSize);
                    break;
                case ChannelsType.SevendigitalWeeklyReleaseChart: response = await releases.GetWeekChart(pageNumber, pageSize);
                    break;
                case ChannelsType.SevendigitalBestOfYear: response = await releases.GetYearChart(pageNumber, pageSize);
                    break;
                case ChannelsType.SevendigitalTags:
                    // Unlike GetReleasesRelated, this does not look the tag up in the tag list; it
                    // queries a Tag built from channelID alone.
                    var tag = new Tag { Id = channelID };
                    response = await tag.GetReleases(pageNumber, pageSize);
                    break;
                default: break;
            }

            IEnumerable<HubItem> collection = null;
            // pageSize is the total whenever no paged response with Ok status arrives. For
            // example, a top list of 50 fetched with pageSize 20 reports 20 as the total.
            int totalItems = pageSize;

            if (response != null && ResponseStatusType.Ok.Equals(response.Response.Status))
            {
                // The Select is deferred, so the HubItems are built only when the caller
                // enumerates the collection.
                collection = response.Response.Releases.Releases.Select(o => new HubItem(o, channel, channelID, theme));
                totalItems = response.Response.Releases.TotalItems;
            }
            else if (pagelessResponse != null)
                collection = pagelessResponse.Select(v => new HubItem(v, channel, channelID, theme));
            else
                collection = Enumerable.Empty<HubItem>();

            return new DataServicePagedResponse(collection, totalItems);
        }
    }
}
