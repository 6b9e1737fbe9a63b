using Places.Framework.BusinessLogic.Book;
using Places.Framework.BusinessLogic.Music;
using Places.Framework.BusinessLogic.Video.Acetrax;
using Places.Framework.BusinessLogic.Video.Viewster;
using Places.Framework.BusinessLogic.Radio;
using Places.Framework.BusinessLogic.Game;
using Places.Framework.Model;
using Places.Framework.Model.Book;
using Places.Framework.Model.Music;
using Places.Framework.Model.Video;
using Places.Framework.Model.Radio;
using Places.Framework.Model.Cache;
using Places.Framework.Model.Game;
using System;
using System.Collections.Generic;
using System.Linq;
#if NETFX_CORE
using Windows.ApplicationModel.Resources;
#else
using System.Resources;
#endif
using System.Threading.Tasks;
using Places.Framework.Model.Radio.Sonos;

namespace Places.Tapas.UI.Model
{
    public partial class DataService
    {
        public async Task<IEnumerable<ChannelGroup<HubItem>>> Search(string query, object theme)
        {
            var resourceLoader = new ResourceLoader();

            // Define the request parameters
            var book = new Book();
            var release = new Release();
            var video = new Video();
            var artist = new Artist();
            Task<ResponseDocument<BooksResponse>> responseBook = Task.FromResult(new ResponseDocument<BooksResponse>());
            Task<ResponseDocument<ReleasesResponse>> responseMusic = Task.FromResult(new ResponseDocument<ReleasesResponse>());
            Task<ResponseDocument<ArtistsResponse>> responsedRadio = Task.FromResult(new ResponseDocument<ArtistsResponse>());
            Task<ResponseDocument<VideosResponse>> responseVideoViewster = Task.FromResult(new ResponseDocument<VideosResponse>());
            Task<ResponseDocument<VideosResponse>> responseVideo = Task.FromResult(new ResponseDocument<VideosResponse>());

            // Get available providers...
            var musicProviders = await ProvidersForPlaces(Place.MUSIC);
            if (musicProviders.Contains(Provider.PHYSICAL_EMUSICLAB))
            {
                responseMusic = release.Search(query, 1, 25);
            }
            if (musicProviders.Contains(Provider.RADIO_SONOS))
            {
                responsedRadio = artist.Search(query);
            }

            var videoProviders = await ProvidersForPlaces(Place.VIDEO);
            if (videoProviders.Contains(Provider.VIDEO_ACETRAX))
            {
                responseVideo = Places.Framework.BusinessLogic.Video.Acetrax.VideoExtension.Search(video, query, null, default(Places.Framework.Model.Video.OrderField), default(OrderDirection), 1, 15);
            }
            if (videoProviders.Contains(Provider.VIDEO_VIEWSTER))
            {
                responseVideoViewster = Places.Framework.BusinessLogic.Video.Viewster.VideoExtension.Search(video, query, 1, 15);
            }

            var bookProviders = await ProvidersForPlaces(Place.BOOK);
            if (bookProviders.Count() > 0)
            {
                responseBook = book.Search(query, default(Places.Framework.Model.Book.OrderField), default(OrderDirection), 1, 25);
            }

            // Wait for all responses to return
            await Task.WhenAll(responseBook, responseMusic, responsedRadio,responseVideoViewster, responseVideo);

            List<PlaceItem> allMusicResultsForQuery = new List<PlaceItem>();
            if (musicProviders.Contains(Provider.PHYSICAL_EMUSICLAB) && ((Response)responseMusic.Result.Response).Status == ResponseStatusType.ALL_OK
                && responseMusic.Result.Response.Releases.Releases != null)
                foreach (Release t in responseMusic.Result.Response.Releases.Releases)
                    allMusicResultsForQuery.Add(t);

            if (musicProviders.Contains(Provider.RADIO_SONOS) && ((Response)responsedRadio.Result.Response).Status == ResponseStatusType.ALL_OK
                && responsedRadio.Result.Response.Artists.Artists != null)
                foreach (Artist art in responsedRadio.Result.Response.Artists.Artists)
                    allMusicResultsForQuery.Add(art);

            List<PlaceItem> allVideosResultsForQuery = new List<PlaceItem>();
            if (videoProviders.Contains(Provider.VIDEO_VIEWSTER) && ((Response)responseVideoViewster.Result.Response).Status == ResponseStatusType.ALL_OK
                && responseVideoViewster.Result.Response.Videos.Videos != null)
                foreach (Video t in responseVideoViewster.Result.Response.Videos.Videos)
                    allVideosResultsForQuery.Add(t);

            if (videoProviders.Contains(Provider.VIDEO_ACETRAX) && ((Response)responseVideo.Result.Response).Status == ResponseStatusType.ALL_OK
                && responseVideo.Result.Response.Videos.Videos != null)
                foreach (Video t in responseVideo.Result.Response.Videos.Videos)
                    allVideosResultsForQuery.Add(t);

            // Manage THEME
            ChannelGroup<HubItem>[] groups = new[]
           {
                LoadGroupFromList(allMusicResultsForQuery, resourceLoader.GetString("_ChannelMusicPlaces"), Place.MUSIC, ChannelsType.MUSIC_SEARCH_RESULTS_MUSIC, Provider.UNKNOWN, string.Empty, theme, false),
                LoadGroupFromList(allVideosResultsForQuery, resourceLoader.GetString("_ChannelVideoPlaces"), Place.VIDEO, ChannelsType.VIDEO_SEARCH_RESULTS_VIDEO, Provider.UNKNOWN, string.Empty, theme, false),
                LoadGroup(responseBook.Result, o => o.Response.Books != null ? o.Response.Books.Books : new List<Book>(), resourceLoader.GetString("_ChannelBookPlaces"), Place.BOOK, ChannelsType.BOOK_SEARCH_RESULTS_BOOK, Provider.UNKNOWN, string.Empty, theme, false, MAX_GENERIC_ITEMS_OCCURENCES),
            };

            var responseGroups = new List<ChannelGroup<HubItem>>(groups.Where(o => o != null && o.Items.Count() > 0));

            return responseGroups;
        }

        public async Task<HubItem> GetItemById(Place place, ChannelsType channel, string itemId)
        {
            if (place == Place.RADIO)
            {
                Station station = new Station();
                if (channel == ChannelsType.RADIO_DETAIL_RADIOS)
                {
                    var responseStations = await station.GetById(itemId);
                    if (responseStations.Response.Stations != null && responseStations.Response.Stations.Stations != null && responseStations.Response.Stations.Stations.Exists((o) => o.Id.Equals(itemId)))
                    {
                        return responseStations.Response.Stations.Stations.Find((o) => o.Id.Equals(itemId));
                    }
                }
                Artist artist = new Artist();
                if (channel == ChannelsType.RADIO_DETAIL_ARTISTS)
                {
                    var responseArtists = await artist.GetById(itemId);
                    if (responseArtists.Response.Artists != null && responseArtists.Response.Artists.Artists != null && responseArtists.Response.Artists.Artists.Exists((o) => o.Id.Equals(itemId)))
                    {
                        return responseArtists.Response.Artists.Artists.Find((o) => o.Id.Equals(itemId));
                    }
                }
                Genre genre = new Genre();
                if (channel == ChannelsType.RADIO_DETAIL_GENRE_RADIOS)
                {
                    var responseGenres = await genre.GetById(itemId);
                    if (responseGenres.Response.Genres != null && responseGenres.Response.Genres.Genres != null && responseGenres.Response.Genres.Genres.Exists((o) => o.Id.Equals(itemId)))
                    {
                        return responseGenres.Response.Genres.Genres.Find((o) => o.Id.Equals(itemId));
                    }
                }
                Release release = new Release();
                if (channel == ChannelsType.MUSIC_DETAIL_RELEASES)
                {
                    var responseReleases = await release.GetById(itemId);
                    if (responseReleases.Response.Releases != null && responseReleases.Response.Releases.Releases != null && responseReleases.Response.Releases.Releases.Exists((o) => o.Id.Equals(itemId)))
                    {
                        return responseReleases.Response.Releases.Releases.Find((o) => o.Id.Equals(itemId));
                    }
                }

                Video video = new Video();
                if (channel == ChannelsType.VIDEO_DETAIL_VIDEOS)
                {
                    var responseVideos = await video.GetById(itemId);
                    if (responseVideos.Response.Videos != null && responseVideos.Response.Videos.Videos != null && responseVideos.Response.Videos.Videos.Exists((o) => o.Id.Equals(itemId)))
                    {
                        return responseVideos.Response.Videos.Videos.Find((o) => o.Id.Equals(itemId));
                    }
                }

                Book book = new Book();
                if (channel == ChannelsType.BOOK_DETAIL_BOOKS)
                {
                    var responseBooks = await book.GetById(itemId);
                    if (responseBooks.Response.Books != null && responseBooks.Response.Books.Books != null && responseBooks.Response.Books.Books.Exists((o) => o.Id.Equals(itemId)))
                    {
                        return responseBooks.Response.Books.Books.Find((o) => o.Id.Equals(itemId));
                    }
                }

                Game game = new Game();
                if (channel == ChannelsType.GAME_DETAIL_GAMES)
                {
                    var responseGames = await game.GetById(itemId);
                    if (responseGames.Response.Games != null && responseGames.Response.Games.Games != null && responseGames.Response.Games.Games.Exists((o) => o.Id.Equals(itemId)))
                    {
                        return responseGames.Response.Games.Games.Find((o) => o.Id.Equals(itemId));
                    }
                    else
                    {
                        var itemdIdNormalized = itemId.Replace(".amw", "");

                        if (responseGames.Response.Games != null && responseGames.Response.Games.Games != null && responseGames.Response.Games.Games.Exists((o) => o.Id.StartsWith(itemdIdNormalized)))
                        {
                            return responseGames.Response.Games.Games.Find((o) => o.Id.StartsWith(itemdIdNormalized));
                        }
                    }
                }
            }
            // Nothing found
            return null;
        }
    }
}
