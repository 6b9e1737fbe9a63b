/*
 * Builds lists of related hub items for a selected book, radio or video entry by calling a
 * framework content service chosen by the entry's channel type. Each method switches on the
 * channel to make at most one service call. When the response status is Ok, it maps the returned
 * entries into new HubItem objects that carry the same channel, channel id and theme. Book and
 * radio results leave out the entry whose id equals the selected item's detail id, and video
 * results are wrapped in a DataServicePagedResponse with a total count for paging.
 */
using Places.Framework.BusinessLogic.Book;
using Places.Framework.BusinessLogic.Radio;
using Places.Framework.BusinessLogic.Video.Viewster;
using Places.Framework.BusinessLogic.Video.Acetrax;
using Places.Framework.Model;
using Places.Framework.Model.Book;
using Places.Framework.Model.Radio;
using Places.Framework.Model.Video;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using OrderField = Places.Framework.Model.Book.OrderField;
using GenresResponse = Places.Framework.Model.Radio.GenresResponse;

namespace Places.Tapas.UI.Model
{
    public partial class DataService
    {
        #region HUB

        /// <summary>
        /// This method needs to be async due a bug  with "NotSupportedException: The given key was not present in the dictionary." while deserializing with Json.Net
        /// </summary>
        public async Task<IEnumerable<HubItem>> GetDataFromBook(HubItem book)
        {
            // Stays null when the channel is neither Tag nor BookTags, or when no tag matches, so
            // the method then yields an empty sequence.
            ResponseDocument<BooksResponse> booksResponse = null;

            switch (book.Channel)
            {
                case ChannelsType.Tag:
                    // Task.WhenAll yields an array with one result per task passed in, and only
                    // the tags in its first element are searched; an empty array would make First
                    // throw.
                    var tags = await Task.WhenAll(TagListForBooks());

                    foreach (var tag in tags.First())
                    {
                        //Check if this book is inside the correct tag. Tag id is stored in book.ChannelID
                        if (tag.Id.Equals(book.ChannelID))
                        {
                            // Fetches page 1 with up to 50 books, newest publication first. The
                            // break stops the search at the first tag whose id matches, so if no
                            // tag matches, booksResponse stays null.
                            booksResponse = await tag.GetBooks(OrderField.PublicationDate, OrderDirection.Descending, 1, 50);
                            break;
                        }
                    }
                    break;
                case ChannelsType.BookTags:
                    // The subject is built from the channel id alone, with no other properties
                    // set, and serves only to request its books.
                    var subject = new Subject { Id = book.ChannelID };

                    booksResponse = await subject.GetBooks(OrderField.PublicationDate, OrderDirection.Descending, 1, 50);
                    break;
                default:
                    break;
            }

            // A null response (unhandled channel or no matching tag) and any non-Ok status both
            // fall through to the empty result.
            if (booksResponse != null && ResponseStatusType.Ok.Equals(booksResponse.Response.Status))
            {
                // Drops the book currently shown, so a page of 50 that contains it gives 49 items.
                // The Where/Select is deferred and runs each time the caller enumerates the
                // result.
                return booksResponse.Response.Books.Books.Where(b => !b.Id.Equals(book.Detail.Id)).Select(s => new HubItem(s, book.Channel, book.ChannelID, book.Theme));
            }

            return Enumerable.Empty<HubItem>();
        }

        public async Task<IEnumerable<HubItem>> GetDataFromRadio(HubItem aupeo)
        {
            var station = new Station();
            var artist = new Artist();
            var genre = new Places.Framework.Model.Radio.Genre();

            // The switch sets at most one of these three responses, so at most one of the status
            // checks below can match.
            ResponseDocument<StationsResponse> stationsResponse = null;
            ResponseDocument<ArtistsResponse> artistsResponse = null;
            ResponseDocument<GenresResponse> genresResponse = null;

            switch (aupeo.Channel)
            {
                case ChannelsType.AupeoStationsBroadcast:
                    // Broadcast stations take no paging arguments, while featured artists are
                    // requested as page 1 of 50.
                    stationsResponse = await station.GetBroadcastFeatured();
                    break;
                case ChannelsType.AupeoStationArtists:
                    artistsResponse = await artist.Featured(1, 50);
                    break;
                case ChannelsType.AupeoStationGenres:
                    genresResponse = await genre.Get();
                    break;
                default:
                    break;
            }

            // Each list type is checked in turn, and the first one that is non-null with an Ok
            // status is returned after the current item's id is filtered out.
            if (stationsResponse != null && ResponseStatusType.Ok.Equals(stationsResponse.Response.Status))
            {
                return stationsResponse.Response.Stations.Stations.Where(o => !o.Id.Equals(aupeo.Detail.Id))
                                                                  .Select(s => new HubItem(s, aupeo.Channel, aupeo.ChannelID, aupeo.Theme));
            }

            if (artistsResponse != null && ResponseStatusType.Ok.Equals(artistsResponse.Response.Status))
            {
                return artistsResponse.Response.Artists.Artists.Where(o => !o.Id.Equals(aupeo.Detail.Id))
                                                               .Select(s => new HubItem(s, aupeo.Channel, aupeo.ChannelID, aupeo.Theme));
            }

            if (genresResponse != null && ResponseStatusType.Ok.Equals(genresResponse.Response.Status))
            {
                return genresResponse.Response.Genres.Genres.Where(o => !o.Id.Equals(aupeo.Detail.Id))
                                                            .Select(s => new HubItem(s, aupeo.Channel, aupeo.ChannelID, aupeo.Theme));
            }

            // Reached for unhandled channels or when the chosen call returned a non-Ok status.
            return Enumerable.Empty<HubItem>();
        }

        /// <summary>
        /// Paging arguments are passed on for similar and genre videos, while a
        /// top list always reports one page.
        /// </summary>
        public async Task<IPagedResponse<HubItem>> GetDataFromVideo(ChannelsType channel,
                                                                    string channelID,
                                                                    int pageNumber,
                                                                    int pageSize,
                                                                    object theme)
        {
            ResponseDocument<VideosResponse> videoResponse = null;

            switch (channel)
            {
                case ChannelsType.None:
                    //Click from home bucket
                    var video = new Video { Id = channelID };

                    // Here the channel id is used as a video id, and the caller's paging arguments
                    // go straight to the similar-videos request.
                    videoResponse = await video.GetSimilar(pageNumber, pageSize);
                    break;
                case ChannelsType.ViewsterTags:
                    //Click from CategoriePrincipaliVideo TextBlock
                    var genre = new Places.Framework.Model.Video.Genre { Id = channelID };

                    // Here the channel id is used as a genre id, again with the caller's paging.
                    videoResponse = await genre.GetVideos(pageNumber, pageSize);
                    break;
                case ChannelsType.AcetraxToplists:
                    //Click from TOPNOW TextBlock
                    var topList = await ToplistListForMovies();

                    //Foreach topList find the Toplist with same Id from HubItem.ChannelID. In videoResponse we need to have an object of type VideosResponse
                    foreach (var toplist in topList)
                    {
                        // A matching toplist ignores pageNumber and pageSize, always loads page 1
                        // of 50, and returns without checking the response status.
                        if (toplist.Id.Equals(channelID))
                        {
                            var videos = (await toplist.GetVideos(1, 50)).Response.Videos.Videos;
                            // The total equals the count of videos returned, so 50 videos give a
                            // total of 50 and paging stops after one page.
                            return new DataServicePagedResponse(videos.Select(s => new HubItem(s, channel, channelID, theme)), videos.Count());
                        }
                    }

                    // With no matching toplist, videoResponse is still null, so an empty response
                    // is returned below.
                    break;
                default:
                    break;
            }

            if (videoResponse != null && ResponseStatusType.Ok.Equals(videoResponse.Response.Status))
            {
                // TotalItems from the service becomes the total, so the caller can request further
                // pages.
                return new DataServicePagedResponse(videoResponse.Response.Videos.Videos.Select(s => new HubItem(s, channel, channelID, theme)), videoResponse.Response.Videos.TotalItems);
            }

            // A total of zero tells the caller that there are no pages to load.
            return new DataServicePagedResponse(Enumerable.Empty<HubItem>(), 0);
        }

        #endregion
    }
}
