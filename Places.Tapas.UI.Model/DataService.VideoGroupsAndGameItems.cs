/*
 * Builds hub content for the video-on-demand page and the list of related games for a game item.
 * The video method asks which providers serve the video place, starts only the fetches those
 * providers support, waits for them together, then turns the results into channel groups through
 * LoadGroup and LoadGroupFromGenreList, dropping null or empty groups. Result order is Acetrax
 * toplists, then Viewster free, highlights and top-of-week, then the genre browse group. The game
 * method picks a fetch by the item's channel and returns the other games from that list as hub
 * items.
 */
using Places.Framework.BusinessLogic.Book;
using Places.Framework.BusinessLogic.Game;
using Places.Framework.BusinessLogic.Radio;
using Places.Framework.BusinessLogic.Video.Acetrax;
using Places.Framework.BusinessLogic.Video.Viewster;
using Places.Framework.Model;
using Places.Framework.Model.Book;
using Places.Framework.Model.Game;
using Places.Framework.Model.Radio;
using Places.Framework.Model.Video;
using Genre = Places.Framework.Model.Video.Genre;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Windows.ApplicationModel.Resources;

namespace Places.Tapas.UI.Model
{
    public partial class DataService
    {
        /// <summary>
        /// Obtains the set of video on demand channel groups: top lists, free, highlighted and weekly top videos and the genre browse group
        /// </summary>
        /// <value>Retruns async IEnumerable of ChannelGroup</value>
        public async Task<IEnumerable<ChannelGroup<HubItem>>> GetVideoOnDemandChannelGroupsWithGenresAsync(object theme)
        {
            List<ChannelGroup<HubItem>> result = new List<ChannelGroup<HubItem>>();

            Video video = new Video();
            ChannelsType channelsType = new ChannelsType();
            var resourceLoader = new ResourceLoader();
            var place = Place.Video;

            List<Provider> providers = await ProvidersForPlaces(Place.Video);

            // Each fetch starts as an already completed empty result, so the Task.WhenAll and the
            // Result reads below work for any provider mix; for example, with only Acetrax
            // available the three Viewster tasks stay empty.
            Task<List<Toplist>> toplists = Task.FromResult(new List<Toplist>());
            Task<List<Genre>> genres = Task.FromResult(new List<Genre>());
            Task<ResponseDocument<VideosResponse>> responseFree = Task.FromResult(new ResponseDocument<VideosResponse>());
            Task<ResponseDocument<VideosResponse>> highlights = Task.FromResult(new ResponseDocument<VideosResponse>());
            Task<ResponseDocument<VideosResponse>> topOfWeek = Task.FromResult(new ResponseDocument<VideosResponse>());

            if (providers.Contains(Provider.Acetrax))
            {
                toplists = ToplistListForMovies();
                genres = GenreListForMovies();
            }

            if (providers.Contains(Provider.Viewster))
            {
                responseFree = video.GetFree(1, 8);
                highlights = video.GetHighlights(1, 8);
                topOfWeek = video.GetTopOfWeek(1, 8);

                // When both providers are present, the Acetrax genre list wins and Viewster genres
                // are not requested; the tag channel type chosen further down follows the same
                // rule.
                if (!providers.Contains(Provider.Acetrax))
                {
                    genres = GetVideoGenres();
                }
            }

            // The started fetches run concurrently; awaiting them here means the later Result
            // reads do not block.
            await Task.WhenAll(toplists, genres, responseFree, highlights, topOfWeek);

            channelsType = ChannelsType.AcetraxToplists;

            // Each toplist's videos are awaited one after another inside the loop, so these groups
            // keep the toplist order; toplists with no video list or no loaded items add nothing.
            foreach (Toplist toplist in toplists.Result)
            {
                ResponseDocument<VideosResponse> responseVideo = await toplist.GetVideos(1, 8);

                if (responseVideo.Response.Videos.Videos != null)
                {
                    ChannelGroup<HubItem> group = LoadGroup<VideosResponse>(responseVideo, x => x.Response.Videos.Videos, toplist.Name, place, channelsType, Provider.Acetrax, toplist.Id, theme, true, MAX_GENERIC_ITEMS_OCCURENCES);
                    if (group != null && group.Items.Count() > 0)
                        result.Add(group);
                }
            }

            // These three groups are built whether or not Viewster is available; null or itemless
            // ones are removed just below.
            ChannelGroup<HubItem>[] groupsFromList = new ChannelGroup<HubItem>[]
            {
                LoadGroup<VideosResponse>(responseFree.Result, o => o != null ? o.Response.Videos.Videos : new List<Video>(), resourceLoader.GetString("ChannelFree"), place, ChannelsType.ViewsterFree, Provider.Viewster, string.Empty, theme, true, MAX_GENERIC_ITEMS_OCCURENCES),
                LoadGroup<VideosResponse>(highlights.Result, o => o != null ? o.Response.Videos.Videos : new List<Video>(), resourceLoader.GetString("ChannelHighlits"), place, ChannelsType.ViewsterHighlights, Provider.Viewster, string.Empty, theme, true, MAX_GENERIC_ITEMS_OCCURENCES),
                LoadGroup<VideosResponse>(topOfWeek.Result, o => o != null ? o.Response.Videos.Videos : new List<Video>(), resourceLoader.GetString("ChannelTop"), place, ChannelsType.ViewsterTop, Provider.Viewster, string.Empty, theme, true, MAX_GENERIC_ITEMS_OCCURENCES)
            };

            List<ChannelGroup<HubItem>> groups = new List<ChannelGroup<HubItem>>(groupsFromList.Where(o => o != null && o.Items.Count() > 0));
            result.AddRange(groups);

            channelsType = providers.Contains(Provider.Acetrax) ? ChannelsType.AcetraxTags : ChannelsType.ViewsterTags;

            var thematics = LoadGroupFromGenreList(genres.Result, resourceLoader.GetString("ChannelBrowse"), place, channelsType, theme, false);

            // This group is added without a check because the final filter drops it if it is null
            // or has no items.
            result.Add(thematics);

            return result.Where(o => o != null && o.Items.Count() > 0);
        }

        public async Task<IEnumerable<HubItem>> GameMediaItems(HubItem game)
        {
            Game games = new Game();
            ResponseDocument<GamesResponse> response = null;

            // Any channel other than these four leaves the response null, which yields an empty
            // sequence.
            switch (game.Channel)
            {
                case ChannelsType.WildtangentNew: //New
                    response = await games.GetNew();
                    break;
                case ChannelsType.WildtangentEnthusiast: //Enthusiast
                    response = await games.GetEnthusiast();
                    break;
                case ChannelsType.WildtangentCasual: //Casual
                    response = await games.GetCasual();
                    break;
                case ChannelsType.WildtangentFamily: //Family
                    response = await games.GetFamily();
                    break;
            }

            // The game passed in is excluded by Id so only the other games of the list are
            // returned, each tagged with the source item's channel, channel ID and theme; a non-Ok
            // status also gives an empty sequence.
            if (response != null && response.Response.Status == ResponseStatusType.Ok)
                return response.Response.Games.Games.Where(o => !o.Id.Equals(game.Detail.Id)).Select(g => new HubItem(g, game.Channel, game.ChannelID, game.Theme));
            else
                return Enumerable.Empty<HubItem>();
        }
    }
}
