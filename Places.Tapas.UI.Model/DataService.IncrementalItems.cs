/*
 * Converts a channel kind and an id into one page of HubItem objects for the video, radio and
 * music hubs, returned as a DataServicePagedResponse with a total count. Each public method
 * switches on ChannelsType to pick one remote fetch and awaits it. It then checks the status and
 * nested collections and maps each entry to a HubItem that carries the channel, id and theme. The
 * video and radio methods store the total reported on page 1 in fields and reuse it for later
 * pages, so page 1 must be requested first in each sequence. A failed check or an unhandled
 * channel gives an empty sequence and a total of zero.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Places.Framework.BusinessLogic.Music;
using Places.Framework.BusinessLogic.PlayList;
using Places.Framework.BusinessLogic.Radio;
using Places.Framework.BusinessLogic.Video.Acetrax;
using Places.Framework.BusinessLogic.Video.Viewster;
using Places.Framework.Model;
using Places.Framework.Model.Music;
using Places.Framework.Model.MyMusic;
using Places.Framework.Model.Radio;
using Places.Framework.Model.Video;
using RadioModel = Places.Framework.Model.Radio;
using VideoModel = Places.Framework.Model.Video;
using ArtistsResponse = Places.Framework.Model.Radio.ArtistsResponse;
using GenresResponse = Places.Framework.Model.Radio.GenresResponse;

namespace Places.Tapas.UI.Model
{
    public partial class DataService
    {
        #region VIDEOS ASYNC

        /// <summary>
        /// Returns one page of videos for the Acetrax or Viewster channel named by channel.
        /// channelID picks the genre or toplist where one is needed. Any other ChannelsType value
        /// leaves response null and produces an empty page with a total of 0.
        /// </summary>
        public async Task<IPagedResponse<HubItem>> GetHubItemsByItemAsync(ChannelsType channel, string channelID, int pageNumber, int pageSize, object theme)
        {
            // Stays null for unhandled channels and when no toplist matches channelID, which
            // routes the method to the empty result below.
            ResponseDocument<VideosResponse> response = null;
            // Used only by the three Viewster cases that take no id: Free, Highlights and Top.
            var video = new Video();
            switch (channel)
            {
                case ChannelsType.AcetraxTags:
                    var acetraxGenre = new VideoModel.Genre { Id = channelID };
                    // The Acetrax genre fetch is fixed to rental offers ordered by release year,
                    // newest first. Only the page arguments come from the caller.
                    response = await acetraxGenre.GetVideos(OfferType.Rent, OrderField.ReleaseYear, OrderDirection.Descending, pageNumber, pageSize);
                    break;
                case ChannelsType.ViewsterTags:
                    var viewsterGenre = new VideoModel.Genre { Id = channelID };
                    response = await viewsterGenre.GetVideos(pageNumber, pageSize);
                    break;
                case ChannelsType.AcetraxToplists:
                    // Loads the whole movie toplist collection and scans it for the entry whose Id
                    // equals channelID. channelID must not be null here, because Equals is called
                    // on it.
                    var toplistAcetrax = await ToplistListForMovies();
                    foreach (var toplist in toplistAcetrax)
                    {
                        if (channelID.Equals(toplist.Id))
                        {
                            response = await toplist.GetVideos(pageNumber, pageSize);
                            // This break only leaves the foreach after the first match. The break
                            // below is what leaves the switch.
                            break;
                        }
                    }
                    break;
                case ChannelsType.ViewsterFree:
                    response = await video.GetFree(pageNumber, pageSize);
                    break;
                case ChannelsType.ViewsterHighlights:
                    response = await video.GetHighlights(pageNumber, pageSize);
                    break;
                case ChannelsType.ViewsterTop:
                    response = await video.GetTopOfWeek(pageNumber, pageSize);
                    break;
            }

            IEnumerable<HubItem> hubItemsToReturn;
            int totalRecords;
            // All four conditions must hold. Otherwise a non-Ok status or a missing Videos list
            // gives an empty page rather than an exception during mapping.
            if (response != null && ResponseStatusType.Ok.Equals(response.Response.Status) && response.Response.Videos != null && response.Response.Videos.Videos != null)
            {
                // Select is deferred, so HubItems are built when the caller enumerates the result.
                // Each enumeration creates new instances.
                hubItemsToReturn = response.Response.Videos.Videos.Select(v => new HubItem(v, channel, channelID, theme));
                // Example: page 1 reports TotalItems 120, which is stored and returned. A later
                // page 3 returns 120 from the field even if that response reports another number.
                if (pageNumber == 1) // only update total of items from the first request
                {
                    videoItemsIncrementalSourceTotalItemsPatch = response.Response.Videos.TotalItems;
                    totalRecords = videoItemsIncrementalSourceTotalItemsPatch;
                }
                else
                    totalRecords = videoItemsIncrementalSourceTotalItemsPatch;
            }
            else
            {
                // A failed or unmatched fetch reports zero records. A paging consumer can treat
                // that as the end of the data.
                hubItemsToReturn = Enumerable.Empty<HubItem>();
                totalRecords = 0;
            }

            return new DataServicePagedResponse(hubItemsToReturn, totalRecords);
        }

        #endregion

        #region RADIO ASYNC

        /// <summary>
        /// Returns one page of radio stations, artists or genres. Only the featured-artists call
        /// receives pageNumber and pageSize. The station and genre calls take no paging arguments,
        /// so every page number gets whatever those calls return.
        /// </summary>
        public async Task<IPagedResponse<HubItem>> GetRadioHubItemsByItemAsync(ChannelsType channel, string channelID, int pageNumber, int pageSize, object theme)

        {
            // Three typed slots are needed because each fetch returns a different response type.
            // At most one is set, depending on the channel.
            ResponseDocument<StationsResponse> radioStationsResponse = null;
            ResponseDocument<ArtistsResponse> radioArtistsResponse = null;
            ResponseDocument<GenresResponse> radioGenresResponse = null;
            var station = new Station();
            var artist = new RadioModel.Artist();
            var genre = new RadioModel.Genre();
            switch (channel)
            {
                case ChannelsType.AupeoStationsBroadcast:
                    radioStationsResponse = await station.GetBroadcastFeatured();
                    break;
                case ChannelsType.AupeoStationGenres:
                    radioGenresResponse = await genre.Get();
                    break;
                case ChannelsType.AupeoStationArtists:
                    radioArtistsResponse = await artist.Featured(pageNumber, pageSize);
                    break;
            }

            IEnumerable<HubItem> hubItemsToReturn;
            int totalRecords;
            // The helper tests pair the channel with its own response slot. A channel outside the
            // three handled values falls through to the final empty branch.
            if (ChannelFetchesStations(channel) && radioStationsResponse != null)
            {
                if (ResponseStatusType.Ok.Equals(radioStationsResponse.Response.Status) && radioStationsResponse.Response.Stations != null && radioStationsResponse.Response.Stations.Stations != null)
                {
                    hubItemsToReturn = radioStationsResponse.Response.Stations.Stations.Select(v => new HubItem(v, channel, channelID, theme));
                    if (pageNumber == 1) // only update total of items from the first request
                    {
                        // Stations, artists and genres all write this one field. A later page of
                        // one kind therefore reports the total last stored by whichever kind
                        // loaded page 1 most recently.
                        radioItemsIncrementalSourceTotalItemsPatch = radioStationsResponse.Response.Stations.TotalItems;
                        totalRecords = radioItemsIncrementalSourceTotalItemsPatch;
                    }
                    else
                        totalRecords = radioItemsIncrementalSourceTotalItemsPatch;
                }
                else
                {
                    hubItemsToReturn = Enumerable.Empty<HubItem>();
                    totalRecords = 0;
                }
            }
            else if (ChannelFetchesArtists(channel) && radioArtistsResponse != null)
            {
                if (ResponseStatusType.Ok.Equals(radioArtistsResponse.Response.Status) && radioArtistsResponse.Response.Artists != null && radioArtistsResponse.Response.Artists.Artists != null)
                {
                    hubItemsToReturn = radioArtistsResponse.Response.Artists.Artists.Select(v => new HubItem(v, channel, channelID, theme));
                    if (pageNumber == 1) // only update total of items from the first request
                    {
                        // Same first-page rule as for stations. The artist total overwrites the
                        // shared radio field.
                        radioItemsIncrementalSourceTotalItemsPatch = radioArtistsResponse.Response.Artists.TotalItems;
                        totalRecords = radioItemsIncrementalSourceTotalItemsPatch;
                    }
                    else
                        totalRecords = radioItemsIncrementalSourceTotalItemsPatch;
                }
                else
                {
                    hubItemsToReturn = Enumerable.Empty<HubItem>();
                    totalRecords = 0;
                }
            }
            else if (ChannelFetchesGenres(channel) && radioGenresResponse != null)
            {
                if (ResponseStatusType.Ok.Equals(radioGenresResponse.Response.Status) && radioGenresResponse.Response.Genres != null && radioGenresResponse.Response.Genres.Genres != null)
                {
                    hubItemsToReturn = radioGenresResponse.Response.Genres.Genres.Select(v => new HubItem(v, channel, channelID, theme));
                    if (pageNumber == 1) // only update total of items from the first request
                    {
                        // Same first-page rule. The genre total overwrites the shared radio field.
                        radioItemsIncrementalSourceTotalItemsPatch = radioGenresResponse.Response.Genres.TotalItems;
                        totalRecords = radioItemsIncrementalSourceTotalItemsPatch;
                    }
                    else
                        totalRecords = radioItemsIncrementalSourceTotalItemsPatch;
                }
                else
                {
                    hubItemsToReturn = Enumerable.Empty<HubItem>();
                    totalRecords = 0;
                }
            }
            else
            {
                // Reached for unhandled channels, and when the matching fetch returned null.
                hubItemsToReturn = Enumerable.Empty<HubItem>();
                totalRecords = 0;
            }
            return new DataServicePagedResponse(hubItemsToReturn, totalRecords);
        }

        /// <summary>
        /// Each of these three predicates matches exactly one ChannelsType value, mirroring the
        /// switch above.
        /// </summary>
        private static bool ChannelFetchesStations(ChannelsType channel)
        {
            return channel == ChannelsType.AupeoStationsBroadcast;
        }

        private static bool ChannelFetchesArtists(ChannelsType channel)
        {
            return channel == ChannelsType.AupeoStationArtists;
        }

        private static bool ChannelFetchesGenres(ChannelsType channel)
        {
            return channel == ChannelsType.AupeoStationGenres;
        }

        #endregion

        #region MUSIC ASYNC
        /// <summary>
        /// Returns the user's own releases or playlists. Unlike video and radio, the release total
        /// is read from every response instead of being kept from page 1. The playlist call takes
        /// no paging arguments, so each page number gets what it returns.
        /// </summary>
        public async Task<IPagedResponse<HubItem>> GetMusicHubItemsByItemAsync(ChannelsType channel, string channelID, int pageNumber, int pageSize, object theme)
        {
            var release = new Release();
            var playList = new PlayList();
            ResponseDocument<ReleasesResponse> musicReleaseResponse = null;
            ResponseDocument<PlayListResponse> playListResponse = null;

            // Any channel other than these two leaves both responses null and yields an empty page
            // with a total of 0.
            switch (channel)
            {
                case ChannelsType.MyMusicChannel:
                    musicReleaseResponse = await release.GetUserReleases(pageNumber, pageSize);
                    break;
                case ChannelsType.MyPlayListsChannel:
                    playListResponse = await playList.GetUserPlayLists();
                    break;
            }

            IEnumerable<HubItem> hubItemsToReturn;
            int totalRecords;
            // Releases are checked first. Only one response can be non-null for a given channel,
            // so the order only decides which branch reads it.
            if (musicReleaseResponse != null && musicReleaseResponse.Response != null &&
                musicReleaseResponse.Response.Releases != null && musicReleaseResponse.Response.Releases.Releases != null &&
                ResponseStatusType.Ok.Equals(musicReleaseResponse.Response.Status))
            {
                // Flags each release as belonging to the user before the deferred Select wraps it.
                // HubItems built from these objects can then see MyItem set.
                foreach (Release r in musicReleaseResponse.Response.Releases.Releases)
                {
                    r.MyItem = true;
                }
                hubItemsToReturn = musicReleaseResponse.Response.Releases.Releases.Select(v => new HubItem(v, channel, channelID, theme));
                // The total is taken from this response on every page, so it can change between
                // pages.
                totalRecords = musicReleaseResponse.Response.Releases.TotalItems;
            }
            else if (playListResponse != null && playListResponse.Response != null && playListResponse.Response.PlayLists != null && playListResponse.Response.PlayLists.PlayLists != null && ResponseStatusType.Ok.Equals(playListResponse.Response.Status))
            {
                // Marks each playlist as the user's own, the same way releases are marked above.
                foreach (PlayList p in playListResponse.Response.PlayLists.PlayLists)
                {
                    p.MyItem = true;
                }
                hubItemsToReturn = playListResponse.Response.PlayLists.PlayLists.Select(v => new HubItem(v, channel, channelID, theme));
                // Playlists always report a total of zero, even when the page has items.
                totalRecords = 0;
            }
            else
            {
                // Reached when neither response passed its checks.
                hubItemsToReturn = Enumerable.Empty<HubItem>();
                totalRecords = 0;
            }

            return new DataServicePagedResponse(hubItemsToReturn, totalRecords);
        }
        #endregion
    }
}
