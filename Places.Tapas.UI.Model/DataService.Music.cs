/*
 * Builds the hub channel groups for the music area and for the user's own music area from
 * catalogue, radio and user-collection requests. GetMusicChannels first asks which providers are
 * enabled for the music place, then runs only the matching sections: SevenDigital release lists,
 * Aupeo radio lists, the signed-in user's releases and the browse tags. It appends groups in that
 * order. Within a section, the requests start together and are awaited with Task.WhenAll before
 * any Result is read. GetMyMusicChannels loads the user's releases and playlists side by side, and
 * it falls back to static tiles when either response is not Ok or is empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Places.Framework.BusinessLogic.Music;
using Places.Framework.BusinessLogic.PlayList;
using Places.Framework.BusinessLogic.Radio;
using Places.Framework.BusinessLogic.User;
using Places.Framework.Model;
using Windows.ApplicationModel.Resources;

#region Model aliases

using Release = Places.Framework.Model.Music.Release;
using Station = Places.Framework.Model.Radio.Station;
using Genre = Places.Framework.Model.Radio.Genre;
using Artist = Places.Framework.Model.Radio.Artist;
using PlayList = Places.Framework.Model.MyMusic.PlayList;

#endregion

namespace Places.Tapas.UI.Model
{
    /// <summary>
    /// Builds the music and my music channel groups.
    /// </summary>
    public partial class DataService
    {
        /// <summary>
        /// The order in which groups are added below is the order returned, so moving a section
        /// reorders the hub.
        /// </summary>
        public async Task<IEnumerable<ChannelGroup<HubItem>>> GetMusicChannels(object theme)
        {
            // Create a list of each of the music groups.
            var groups = new List<ChannelGroup<HubItem>>();
            var loader = new ResourceLoader();

            // The provider set decides which sections run. With neither SevenDigital nor Aupeo
            // enabled, nothing is requested and an empty sequence comes back.
            var providers = await ProvidersForPlaces(Place.Music);
            Place enabledPlace = Place.Music;
            if (providers.Contains(Provider.SevenDigital))
            {
                #region load music data

                var release = new Release();

                // All five requests start before the await, so they run concurrently, and each
                // asks for 8 items. This section sits outside the try, so a faulted request makes
                // the awaited WhenAll throw out of the whole method.
                var groupNewRelease = release.GetNew(8);
                var groupTop200 = release.GetTop(8);
                var groupRecommended = release.GetRecommended(1, 8);
                var groupWeeklyChart = release.GetWeekChart(1, 8);
                var groupYearChart = release.GetYearChart(1, 8);

                //manage response
                await Task.WhenAll(groupNewRelease, groupTop200, groupRecommended, groupWeeklyChart, groupYearChart);

                // Create a list of group items.

                groups.Add(LoadGroupFromList(groupNewRelease.Result, loader.GetString("ChannelNewRelease"), enabledPlace, ChannelsType.SevendigitalNewReleases, Provider.SevenDigital, string.Empty, theme, true));
                groups.Add(LoadGroupFromList(groupTop200.Result, loader.GetString("ChannelTopAlbums"), enabledPlace, ChannelsType.SevendigitalTop, Provider.SevenDigital, string.Empty, theme, true));
                groups.Add(LoadGroup(groupRecommended.Result, o => o.Response.Releases.Releases, loader.GetString("ChanneReccomended"), enabledPlace, ChannelsType.SevendigitalRecommended, Provider.SevenDigital, string.Empty, theme, true, MAX_GENERIC_ITEMS_OCCURENCES));
                groups.Add(LoadGroup(groupWeeklyChart.Result, o => o.Response.Releases.Releases, loader.GetString("ChanneWeeklyChart"), enabledPlace, ChannelsType.SevendigitalWeeklyReleaseChart, Provider.SevenDigital, string.Empty, theme, true, MAX_GENERIC_ITEMS_OCCURENCES));
                // The title resource is a format string filled with one less than the current
                // year, so it always names the previous year's chart.
                groups.Add(LoadGroup(groupYearChart.Result, o => o.Response.Releases.Releases, string.Format(loader.GetString("ChanneBest2011"), DateTime.Now.Year - 1), enabledPlace, ChannelsType.SevendigitalBestOfYear, Provider.SevenDigital, string.Empty, theme, true, MAX_GENERIC_ITEMS_OCCURENCES));

                #endregion
            }

            if (providers.Contains(Provider.Aupeo))
            {
                #region load radio data

                var station = new Station();
                var genre = new Genre();
                var artist = new Artist();

                // Radio follows the same pattern: the three requests start together, and their
                // Result is read only after WhenAll completes, so it never blocks.
                var groupBroadcast = station.GetBroadcastFeatured();
                var groupBroadcastGenre = genre.Get();
                var groupBroadcastArtist = artist.Featured(1, 8);

                await Task.WhenAll(groupBroadcast, groupBroadcastArtist, groupBroadcastGenre);

                groups.Add(LoadGroup(groupBroadcast.Result, o => o.Response.Stations.Stations, loader.GetString("StationsBroadcast"), enabledPlace, ChannelsType.AupeoStationsBroadcast, Provider.Aupeo, string.Empty, theme, true, MAX_GENERIC_ITEMS_OCCURENCES));
                groups.Add(LoadGroup(groupBroadcastArtist.Result, o => o.Response.Artists.Artists, loader.GetString("ArtistBroadcast"), enabledPlace, ChannelsType.AupeoStationArtists, Provider.Aupeo, string.Empty, theme, true, MAX_GENERIC_ITEMS_OCCURENCES));
                groups.Add(LoadGroup(groupBroadcastGenre.Result, o => o.Response.Genres.Genres, loader.GetString("GenresBroadcast"), enabledPlace, ChannelsType.AupeoStationGenres, Provider.Aupeo, string.Empty, theme, true, MAX_GENERIC_ITEMS_OCCURENCES));

                #endregion
            }

            #region music local data

            // Any exception from the login check or the user-release request is swallowed here.
            // The other channels are still returned, and the my-music group is simply absent.
            try
            {
                #region load local disk music data

                if (providers.Contains(Provider.SevenDigital))
                {
                    // A signed-out user gets a static tile group, and no collection request is
                    // made.
                    bool logged = await LoginManager.GetInstance().IsUserLogged();
                    if (logged)
                    {
                        var myRelease = new Release();
                        var loadLocalCollection = myRelease.GetUserReleases(1, MAX_GENERIC_ITEMS_OCCURENCES);
                        await Task.WhenAll(loadLocalCollection);
                        // Only a non-null, non-empty release list builds a collection group. An
                        // empty collection falls back to static tiles.
                        if (loadLocalCollection.Result.Response.Releases != null && loadLocalCollection.Result.Response.Releases.Releases != null && loadLocalCollection.Result.Response.Releases.Releases.Count > 0)
                        {
                            foreach (var item in loadLocalCollection.Result.Response.Releases.Releases)
                            {
                                // MyItem is set on each release before LoadGroup turns the
                                // releases into hub items.
                                item.MyItem = true;
                            }
                            GetStaticMyMusicTiles(true, true, false, false, theme);
                            var groupMyCollection = LoadGroup(loadLocalCollection.Result, o => o.Response.Releases.Releases, "MyMusic", Place.MyMusic, ChannelsType.MyMusicChannel, Provider.SevenDigital, string.Empty, theme, true, MAX_GENERIC_ITEMS_OCCURENCES);
                            groups.Add(groupMyCollection);
                        }
                        else
                        {
                            // The fallback is built by hand with the same place, channel and group
                            // name as the loaded collection group, so it fills the same slot.
                            var groupMyMusicTiles = new ChannelGroup<HubItem>
                            {
                                Place = Place.MyMusic,
                                Channel = ChannelsType.MyMusicChannel,
                                GroupName = "MyMusic",
                                Items = GetStaticMyMusicTiles(true, true, false, false, theme)
                            };
                            groups.Add(groupMyMusicTiles);
                        }
                    }
                    else
                    {
                        // This differs from the signed-in fallback only in the third flag passed
                        // to GetStaticMyMusicTiles.
                        var myCollectionTiles = new ChannelGroup<HubItem>
                        {
                            Place = Place.MyMusic,
                            Channel = ChannelsType.MyMusicChannel,
                            GroupName = "MyMusic",
                            Items = GetStaticMyMusicTiles(true, true, true, false, theme)
                        };
                        groups.Add(myCollectionTiles);
                    }
                }

                #endregion
            }
            catch (Exception)
            {
            }

            #endregion music local data

            if (providers.Contains(Provider.SevenDigital))
            {
                var tag = new Tag();
                // Nine tags are requested. They go through LoadGroupForGenres rather than
                // LoadGroup and are added last, after the my-music group.
                var response = tag.GetTags(9);
                await Task.WhenAll(response);
                const ChannelsType channel = ChannelsType.SevendigitalTags;
                var resultingTags = LoadGroupForGenres(response.Result, o => o.Response.Tags.Tags, loader.GetString("ChannelBrowse"), enabledPlace, channel, theme, true);
                groups.Add(resultingTags);
            }
            // The filter is deferred, so it runs when the caller enumerates. Null groups and
            // groups whose Items is empty are dropped, so a chart that returned no releases never
            // shows as an empty section.
            return groups.Where(o => o != null && o.Items.Count() > 0);
        }

        #region mycollection

        /// <summary>
        /// My collection
        /// </summary>
        /// <param name="theme"></param>
        /// <returns></returns>
        public async Task<IEnumerable<ChannelGroup<HubItem>>> GetMyMusicChannels(object theme)
        {
            // Exactly two groups are always added, first the collection and then the playlists.
            // Each holds either loaded items or static tiles.
            var groupsMy = new List<ChannelGroup<HubItem>>();
            var resLoader = new ResourceLoader();
            Place enabledPlace = Place.Music;
            #region all music
            var myRelease = new Places.Framework.Model.Music.Release();
            var myPlaylist = new PlayList();
            // The collection and the playlists are requested together, and 14 releases are asked
            // for. A faulted task makes the awaited WhenAll throw, because this method has no try.
            var loadLocalCollection = myRelease.GetUserReleases(1, 14);
            var loadPlayLists = myPlaylist.GetUserPlayLists();

            await Task.WhenAll(loadLocalCollection, loadPlayLists);

            // Unlike GetMusicChannels, this check also requires an Ok status before the releases
            // are used.
            if (loadLocalCollection.Result.Response.Status == ResponseStatusType.Ok && loadLocalCollection.Result.Response.Releases != null && loadLocalCollection.Result.Response.Releases.Releases != null && loadLocalCollection.Result.Response.Releases.Releases.Count > 0)
            {
                foreach (var item in loadLocalCollection.Result.Response.Releases.Releases)
                {
                    item.MyItem = true;
                }
                // The limit passed here is MAX_GENERIC_ITEMS_OCCURENCES+6, which is six more than
                // the hub's my-music group uses.
                var groupMyCollection = LoadGroup(loadLocalCollection.Result, o => o.Response.Releases.Releases, "MyMusic", Place.MyMusic,
                    ChannelsType.MyMusicChannel, Provider.SevenDigital, string.Empty, theme, true, MAX_GENERIC_ITEMS_OCCURENCES+6);
                groupsMy.Add(groupMyCollection);
            }
            else
            {
                // The fallback sets only GroupName and Items, not Place or Channel.
                var groupMyMusicTiles = new ChannelGroup<HubItem>
                {
                    GroupName = "MyMusic",
                    Items = GetStaticMyMusicTiles(true, false, false, false, theme)
                };
                groupsMy.Add(groupMyMusicTiles);
            }
            
            // Playlists get the same Ok, null and empty checks. Failing any of them leads to a
            // group made only of static playlist tiles.
            if (loadPlayLists.Result.Response.Status == ResponseStatusType.Ok && loadPlayLists.Result.Response.PlayLists != null && loadPlayLists.Result.Response.PlayLists.PlayLists != null && loadPlayLists.Result.Response.PlayLists.PlayLists.Count > 0)
            {
                foreach (var item in loadPlayLists.Result.Response.PlayLists.PlayLists)
                {
                    item.MyItem = true;
                }

                // The limit is MAX_GENERIC_ITEMS_OCCURENCES-1, and the flag passed before it is
                // false, where every other LoadGroup call in this file passes true.
                var g = LoadGroup(loadPlayLists.Result, o => o.Response.PlayLists.PlayLists, "My PlayLists", Place.MyMusic, ChannelsType.MyPlayListsChannel, Provider.SevenDigital, string.Empty, theme, false, MAX_GENERIC_ITEMS_OCCURENCES-1);
                var l = g.Items.ToList();
                // Items is copied into a list so the static tiles can be inserted at index 0,
                // ahead of the loaded playlists. The list is then assigned back to the group.
                l.InsertRange(0, GetStaticMyMusicTiles(false, false, false, true, theme));
                g.Items = l;
                groupsMy.Add(g);
            }
            else
            {
                var groupMyMusicTiles = new ChannelGroup<HubItem>
                {
                    GroupName = "My PlayLists",
                    Items = GetStaticMyMusicTiles(false, false, false, true, theme)
                };
                groupsMy.Add(groupMyMusicTiles);
            }
            #endregion
            // The list is returned unfiltered, unlike GetMusicChannels, so callers always receive
            // both groups.
            return groupsMy;
        }

        #endregion

    }
}
