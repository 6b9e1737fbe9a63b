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
using Artist = Places.Framework.Model.Radio.Artist;
using ArtistsResponse = Places.Framework.Model.Radio.ArtistsResponse;
using Genre = Places.Framework.Model.Radio.Genre;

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
            Task<ResponseDocument<ArtistsResponse>> responseRadio = Task.FromResult(new ResponseDocument<ArtistsResponse>());
            Task<ResponseDocument<VideosResponse>> responseVideoViewster = Task.FromResult(new ResponseDocument<VideosResponse>());
            Task<ResponseDocument<VideosResponse>> responseVideo = Task.FromResult(new ResponseDocument<VideosResponse>());

            // Get available providers...
            var musicProviders = await ProvidersForPlaces(Place.Music);
            if (musicProviders.Contains(Provider.SevenDigital))
            {
                responseMusic = release.Search(query, 1, 25);
            }
            if (musicProviders.Contains(Provider.Aupeo))
            {
                responseRadio = artist.Search(query);
            }

            var videoProviders = await ProvidersForPlaces(Place.Video);
            if (videoProviders.Contains(Provider.Acetrax))
            {
                responseVideo = Places.Framework.BusinessLogic.Video.Acetrax.VideoExtension.Search(video, query, null, default(Places.Framework.Model.Video.OrderField), default(OrderDirection), 1, 15);
            }
            if (videoProviders.Contains(Provider.Viewster))
            {
                responseVideoViewster = Places.Framework.BusinessLogic.Video.Viewster.VideoExtension.Search(video, query, 1, 15);
            }

            var bookProviders = await ProvidersForPlaces(Place.Book);
            if (bookProviders.Count() > 0)
            {
                responseBook = book.Search(query, default(Places.Framework.Model.Book.OrderField), default(OrderDirection), 1, 25);
            }

            // Wait for all responses to return
            await Task.WhenAll(responseBook, responseMusic, responseRadio,responseVideoViewster, responseVideo);

            List<PlaceItem> allMusicResultsForQuery = new List<PlaceItem>();
            if (musicProviders.Contains(Provider.SevenDigital) && responseMusic.Result.Response.Status == ResponseStatusType.Ok
                && responseMusic.Result.Response.Releases.Releases != null)
                foreach (Release t in responseMusic.Result.Response.Releases.Releases)
                    allMusicResultsForQuery.Add(t);

            if (musicProviders.Contains(Provider.Aupeo) && responseRadio.Result.Response.Status == ResponseStatusType.Ok
                && responseRadio.Result.Response.Artists.Artists != null)
                foreach (Artist art in responseRadio.Result.Response.Artists.Artists)
                    allMusicResultsForQuery.Add(art);

            List<PlaceItem> allVideosResultsForQuery = new List<PlaceItem>();
            if (videoProviders.Contains(Provider.Viewster) && responseVideoViewster.Result.Response.Status == ResponseStatusType.Ok
                && responseVideoViewster.Result.Response.Videos.Videos != null)
                foreach (Video t in responseVideoViewster.Result.Response.Videos.Videos)
                    allVideosResultsForQuery.Add(t);

            if (videoProviders.Contains(Provider.Acetrax) && responseVideo.Result.Response.Status == ResponseStatusType.Ok
                && responseVideo.Result.Response.Videos.Videos != null)
                foreach (Video t in responseVideo.Result.Response.Videos.Videos)
                    allVideosResultsForQuery.Add(t);

            // Manage THEME
            ChannelGroup<HubItem>[] groups = new[]
           {
                LoadGroupFromList(allMusicResultsForQuery, resourceLoader.GetString("_ChannelMusicPlaces"), Place.Music, ChannelsType.MusicSearched, Provider.Unknown, string.Empty, theme, false),
                LoadGroupFromList(allVideosResultsForQuery, resourceLoader.GetString("_ChannelVideoPlaces"), Place.Video, ChannelsType.VideoSearched, Provider.Unknown, string.Empty, theme, false),
                LoadGroup(responseBook.Result, o => o.Response.Books != null ? o.Response.Books.Books : new List<Book>(), resourceLoader.GetString("_ChannelBookPlaces"), Place.Book, ChannelsType.BookSearched, Provider.Unknown, string.Empty, theme, false, MAX_GENERIC_ITEMS_OCCURENCES),
            };

            return new List<ChannelGroup<HubItem>>(groups.Where(o => o != null && o.Items.Count() > 0));
        }

        public async Task<HubItem> GetItemById(Place place, ChannelsType channel, string itemId)
        {
                Station station = new Station();
                if (channel == ChannelsType.AupeoStationsBroadcast)
                {
                    var responseStations = await station.GetBroadcastFeatured();
                    if (responseStations.Response.Stations != null && responseStations.Response.Stations.Stations != null && responseStations.Response.Stations.Stations.Exists((o) => o.Id.Equals(itemId)))
                    {
                        return new HubItem(responseStations.Response.Stations.Stations.Find((o) => o.Id.Equals(itemId)), channel, itemId, null);
                    }
                }
                Artist artist = new Artist();
                if (channel == ChannelsType.AupeoStationArtists)
                {
                    var responseArtists = await artist.Featured(1, 50);
                    if (responseArtists.Response.Artists != null && responseArtists.Response.Artists.Artists != null && responseArtists.Response.Artists.Artists.Exists((o) => o.Id.Equals(itemId)))
                    {
                        return new HubItem(responseArtists.Response.Artists.Artists.Find((o) => o.Id.Equals(itemId)), channel, itemId, null);
                    }
                }
                Genre genre = new Genre();
                if (channel == ChannelsType.AupeoStationGenres)
                {
                    var responseGenres = await genre.Get();
                    if (responseGenres.Response.Genres != null && responseGenres.Response.Genres.Genres != null && responseGenres.Response.Genres.Genres.Exists((o) => o.Id.Equals(itemId)))
                    {
                        return new HubItem(responseGenres.Response.Genres.Genres.Find((o) => o.Id.Equals(itemId)), channel, itemId, null);
                    }
                }
                if (place == Place.Music)
                {
                    var responseReleases = await new Release { Id = itemId }.GetDetails(1, 50);
                    if (responseReleases.Response.Releases != null && responseReleases.Response.Releases.Releases != null && responseReleases.Response.Releases.Releases.Exists((o) => o.Id.Equals(itemId)))
                    {
                        return new HubItem(responseReleases.Response.Releases.Releases.Find((o) => o.Id.Equals(itemId)), channel, itemId, null);
                    }
                }

                if (place == Place.Video)
                {
                    var responseVideos = await (channel == ChannelsType.AcetraxTags || channel == ChannelsType.AcetraxToplists ? new Video { Id = itemId }.GetAcetraxDetails() : new Video { Id = itemId }.GetViewsterDetails());
                    if (responseVideos.Response.Videos != null && responseVideos.Response.Videos.Videos != null && responseVideos.Response.Videos.Videos.Exists((o) => o.Id.Equals(itemId)))
                    {
                        return new HubItem(responseVideos.Response.Videos.Videos.Find((o) => o.Id.Equals(itemId)), channel, itemId, null);
                    }
                }

                if (place == Place.Book)
                {
                    var responseBooks = await new Book { Id = itemId }.GetDetails();
                    if (responseBooks.Response.Books != null && responseBooks.Response.Books.Books != null && responseBooks.Response.Books.Books.Exists((o) => o.Id.Equals(itemId)))
                    {
                        return new HubItem(responseBooks.Response.Books.Books.Find((o) => o.Id.Equals(itemId)), channel, itemId, null);
                    }
                }

                Game game = new Game();
                if (place == Place.Game)
                {
                    var responseGames = await (channel == ChannelsType.WildtangentCasual ? game.GetCasual() : channel == ChannelsType.WildtangentFamily ? game.GetFamily() : channel == ChannelsType.WildtangentEnthusiast ? game.GetEnthusiast() : game.GetNew());
                    if (responseGames.Response.Games != null && responseGames.Response.Games.Games != null && responseGames.Response.Games.Games.Exists((o) => o.Id.Equals(itemId)))
                    {
                        return new HubItem(responseGames.Response.Games.Games.Find((o) => o.Id.Equals(itemId)), channel, itemId, null);
                    }
                    else
                    {
                        var itemIdNormalized = itemId.Replace(".amw", "");

                        if (responseGames.Response.Games != null && responseGames.Response.Games.Games != null && responseGames.Response.Games.Games.Exists((o) => o.Id.StartsWith(itemIdNormalized)))
                        {
                            return new HubItem(responseGames.Response.Games.Games.Find((o) => o.Id.StartsWith(itemIdNormalized)), channel, itemId, null);
                        }
                    }
                }
            // Nothing found
            return null;
        }
    }
}
