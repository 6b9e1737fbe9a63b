/*
 * Three methods turn a channel type and ID into a paged list of HubItem for radio, book and game
 * content. Each one awaits the single fetch its switch picks for the channel, and if that response
 * has Ok status it wraps each returned entity in a HubItem carrying the channel, channel ID and
 * theme. Otherwise it yields an empty sequence. Results go into a DataServicePagedResponse, whose
 * count comes from a different source in each method. A channel that no case matches leaves the
 * response null, so the result is empty.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Places.Framework.BusinessLogic.Book;
using Places.Framework.BusinessLogic.Game;
using Places.Framework.BusinessLogic.Radio;
using Places.Framework.Model;
using Places.Framework.Model.Book;
using Places.Framework.Model.Game;
using Places.Framework.Model.Radio;

namespace Places.Tapas.UI.Model
{
    public partial class DataService
    {
        /// <summary>
        /// Only the three Aupeo channels fetch anything. Only the artist request uses pageNumber
        /// and pageSize; the genre and broadcast-station requests take no paging arguments.
        /// </summary>
        public async Task<IPagedResponse<HubItem>> GetRadioItems(ChannelsType channel, string channelID, int pageNumber, int pageSize, object theme = null)
        {
            Station station = new Station();
            Artist artist = new Artist();
            Genre genre = new Genre();
            ResponseDocument<StationsResponse> stationsResponse = null;
            ResponseDocument<ArtistsResponse> artistsResponse = null;
            ResponseDocument<GenresResponse> genresResponse = null;
            switch (channel)
            {
                case ChannelsType.AupeoStationArtists:
                {
                    artistsResponse = await ArtistExtension.Featured(artist, pageNumber, pageSize);
                    break;
                }
                case ChannelsType.AupeoStationGenres:
                {
                    genresResponse = await GenreExtension.Get(genre);
                    break;
                }
                case ChannelsType.AupeoStationsBroadcast:
                {
                    stationsResponse = await StationExtension.GetBroadcastFeatured(station);
                    break;
                }
            }
            IEnumerable<HubItem> hubItems = null;
            int totalItems = 0;
            // The switch sets at most one of the three responses, so at most one of these branches
            // can match. They are tested in the order stations, artists, genres.
            if (stationsResponse != null && ResponseStatusType.Ok.Equals(stationsResponse.Response.Status))
            {
                List<Station> stations = stationsResponse.Response.Stations.Stations;
                // Select is deferred, so each HubItem is built when the caller enumerates the
                // sequence, not here.
                hubItems = stations.Select<Station, HubItem>((Station v) => new HubItem(v, channel, channelID, theme));
                // Every radio branch reports a total of 0, whatever number of items is returned.
                totalItems = 0;
            }
            else if (artistsResponse != null && ResponseStatusType.Ok.Equals(artistsResponse.Response.Status))
            {
                List<Artist> artists = artistsResponse.Response.Artists.Artists;
                hubItems = artists.Select<Artist, HubItem>((Artist v) => new HubItem(v, channel, channelID, theme));
                totalItems = 0;
            }
            else if (genresResponse != null && ResponseStatusType.Ok.Equals(genresResponse.Response.Status))
            {
                List<Genre> genres = genresResponse.Response.Genres.Genres;
                hubItems = genres.Select<Genre, HubItem>((Genre v) => new HubItem(v, channel, channelID, theme));
                totalItems = 0;
            }
            else
            {
                hubItems = Enumerable.Empty<HubItem>();
                totalItems = 0;
            }
            return new DataServicePagedResponse(hubItems, totalItems);
        }

        public async Task<IPagedResponse<HubItem>> GetBookItems(ChannelsType channel, string channelID, int pageNumber, int pageSize, object theme = null)
        {
            ResponseDocument<BooksResponse> bookResponseDocument = null;
            switch (channel)
            {
                case ChannelsType.Tag:
                {
                    // The tags are loaded on every call, then searched for the one whose Id equals
                    // channelID.
                    Task<List<Tag>> bookTags = this.TagListForBooks();
                    // After WhenAll completes, reading bookTags.Result does not block.
                    await Task.WhenAll<List<Tag>>(new Task<List<Tag>>[] { bookTags });
                    foreach (Tag t in bookTags.Result)
                    {
                        // The scan stops at the first matching tag. If no tag matches,
                        // bookResponseDocument stays null and the result is empty.
                        if (!t.Id.Equals(channelID))
                        {
                            continue;
                        }
                        // Tag books are ordered by publication date ascending, while subject books
                        // below are ordered descending.
                        bookResponseDocument = await TagExtension.GetBooks(t, OrderField.PublicationDate, OrderDirection.Ascending, pageNumber, pageSize);
                        break;
                    }
                    break;
                }
                case ChannelsType.BookTags:
                {
                    // A Subject with only its Id set is enough for SubjectExtension.GetBooks to
                    // select the books.
                    Subject subject = new Subject();
                    subject.Id = channelID;
                    bookResponseDocument = await SubjectExtension.GetBooks(subject, OrderField.PublicationDate, OrderDirection.Descending, pageNumber, pageSize);
                    break;
                }
            }
            IEnumerable<HubItem> hubItems = null;
            int totalItems = 0;
            if (bookResponseDocument != null && ResponseStatusType.Ok.Equals(bookResponseDocument.Response.Status))
            {
                List<Book> books = bookResponseDocument.Response.Books.Books;
                hubItems = books.Select<Book, HubItem>((Book v) => new HubItem(v, channel, channelID, theme));
                // Unlike the radio and game paths, the book path reports the server's total count,
                // so the caller can work out further pages.
                totalItems = bookResponseDocument.Response.Books.TotalItems;
            }
            else
            {
                hubItems = Enumerable.Empty<HubItem>();
                totalItems = 0;
            }
            return new DataServicePagedResponse(hubItems, totalItems);
        }

        public async Task<IPagedResponse<HubItem>> GetGameItems(ChannelsType channel, string channelID, int pageNumber, int pageSize, object theme = null)
        {
            // The game requests take no page arguments, so pageNumber is never used here.
            Game game = new Game();
            ResponseDocument<GamesResponse> gamesResponse = null;
            switch (channel)
            {
                case ChannelsType.WildtangentCasual:
                {
                    gamesResponse = await game.GetCasual();
                    break;
                }
                case ChannelsType.WildtangentFamily:
                {
                    gamesResponse = await game.GetFamily();
                    break;
                }
                case ChannelsType.WildtangentEnthusiast:
                {
                    gamesResponse = await game.GetEnthusiast();
                    break;
                }
                case ChannelsType.WildtangentNew:
                {
                    gamesResponse = await game.GetNew();
                    break;
                }
            }
            IEnumerable<HubItem> values = null;
            // A null response, from an unmatched channel, and a non-Ok status both produce an
            // empty list.
            if (gamesResponse == null || !ResponseStatusType.Ok.Equals(gamesResponse.Response.Status))
            {
                values = Enumerable.Empty<HubItem>();
            }
            else
            {
                List<Game> games = gamesResponse.Response.Games.Games;
                values = games.Select<Game, HubItem>((Game v) => new HubItem(v, channel, channelID, theme));
            }
            // The count passed is pageSize, not the number of games. For example, pageSize 20 with
            // 5 games returned reports 20.
            return new DataServicePagedResponse(values, pageSize);
        }
    }
}
