using Places.Framework.Model;
using Places.Framework.BusinessLogic;
using Places.Framework.BusinessLogic.Video.Acetrax;
using Places.Framework.BusinessLogic.Video.Viewster;
using Places.Framework.Model.Book;
using Places.Framework.Model.Video;
using Places.Framework.Model.Music;
using Places.Framework.Model.Radio;
using Places.Framework.ExceptionHandling;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Net;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Media.Imaging;
using Windows.UI;

namespace Places.Tapas.UI.Model
{
    public partial class DataService
    {
        /// <summary>
        /// Turns the channel picked in the hub into a list of video tiles. Returns an empty
        /// sequence when the channel type has no case below, when no genre or toplist matches the
        /// ID, or when the response status is not OK.
        /// </summary>
        private async Task<IEnumerable<HubItem>> SearchDataAsync(HubItem video)
        {
            List<Video> vidlist = null;            
            Places.Framework.Model.ResponseDocument<Places.Framework.Model.Video.VideosResponse> response = null;
            Video v = new Video();
            
            switch (video.Channel)
            {                    
                case Places.Framework.Model.ChannelsType.AcetraxChannels:
                    Genre genre = new Genre() { Id = video.ChannelID };
                    // An Acetrax genre is built straight from the channel ID without a lookup. It
                    // asks for page 1 with up to 50 streaming offers, newest uploads first.
                    response = await genre.GetVideos(OfferType.Streaming, OrderField.UploadDate, OrderDirection.Descending, 1, 50);
                    break;
                case Places.Framework.Model.ChannelsType.ViewsterChannels:
                    List<Genre> genres = await GetViewsterGenres();
                    // A Viewster genre has to be found in the fetched list by ID. The first match
                    // wins. This break leaves only the foreach, and the break after the loop
                    // leaves the switch. If nothing matches, response stays null and the method
                    // returns an empty sequence.
                    foreach (Genre g in genres)
                    {
                        if (video.ChannelID.Equals(g.Id))
                        {
                            response = await g.GetVideos(1, 50);
                            break;
                        }
                    }
                    break;
                case Places.Framework.Model.ChannelsType.AcetraxToplists:
                    List<Toplist> toplists = await GetAcetraxToplists();                        
                    foreach (Toplist toplist in toplists)
                    {
                        if (video.ChannelID.Equals(toplist.Id))
                        {
                            // Toplists ask for 20 videos per page, while every other channel asks
                            // for 50.
                            response = await toplist.GetVideos(1, 20);
                            break;
                        }
                    }
                    break;
                case Places.Framework.Model.ChannelsType.ViewsterFree:
                    response = await v.GetFree(1, 50);
                    break;
                case Places.Framework.Model.ChannelsType.ViewsterHighlights:
                    response = await v.GetHighlights(1, 50);                        
                    break;
                case Places.Framework.Model.ChannelsType.ViewsterTopOfWeek:
                    response = await v.GetTopOfWeek(1, 50);
                    break;
            }                               
            // Only a response with status OK is mapped. Videos with an empty Picture are dropped
            // so the hub never shows a tile without an image. Provider is Acetrax only for
            // AcetraxChannels and AcetraxToplists, and Viewster for everything else. Any
            // production type other than Episode is shown as Movie.
            if (response != null && ResponseStatusType.OK.Equals(response.Response.Status))
                return response.Response.Videos.Videos
                                            .Where(vid => !String.IsNullOrEmpty(vid.Picture))
                                            .Select(vid => new HubItem()
                                            {
                                                Channel = video.Channel,
                                                Title = vid.Title,
                                                Picture = vid.Picture,
                                                LocPicture = vid.LocPicture,
                                                LocPicsize = vid.LocPicsize,
                                                Provider = (video.Channel == Places.Framework.Model.ChannelsType.AcetraxChannels ||
                                                video.Channel == Places.Framework.Model.ChannelsType.AcetraxToplists) ?
                                            Framework.Model.ChannelsType.Acetrax : Framework.Model.ChannelsType.Viewster,
                                                VideoId = vid.VideoId,
                                                PlaceId = vid.Id,
                                                UniqueVId = vid.UniqueId,                                                    
                                                Streaming = vid.ProductionType == StreamingType.Episode ? StreamingType.Episode : StreamingType.Movie
                                            });
            if(vidlist!=null)
                return vidlist.Where(vid => !String.IsNullOrEmpty(vid.Picture))
                                    .Select(vid => new HubItem()
                                    {
                                        Channel = video.Channel,
                                        Title = vid.Title,
                                        Picture = vid.Picture,
                                        LocPicture = vid.LocPicture,
                                        LocPicsize = vid.LocPicsize,
                                        Provider = (video.Channel == Places.Framework.Model.ChannelsType.AcetraxChannels ||
                                                video.Channel == Places.Framework.Model.ChannelsType.AcetraxToplists) ?
                                            Framework.Model.ChannelsType.Acetrax : Framework.Model.ChannelsType.Viewster,
                                        VideoId = vid.VideoId,
                                        PlaceId = vid.Id,
                                        UniqueVId = vid.UniqueId,                                            
                                        Streaming = vid.ProductionType == StreamingType.Episode ? StreamingType.Episode : StreamingType.Movie
                                    });
            // This is the fallback for every path that produced no usable response.
            return Enumerable.Empty<HubItem>();         
        }

        /// <summary>
        /// Runs one query across books, radio, music and video, and returns up to four groups in
        /// this order: books, radio, music, video. The book group is added only when the book
        /// provider list is not null. Each search asks for HalfResultCap items.
        /// </summary>
        public async Task<IEnumerable<ChannelGroup<HubItem>>> SearchMusicAsync(string query, Object theme, Windows.ApplicationModel.Resources.ResourceLoader resources)
        {
            Places.Framework.Model.Book.Book book = null;
            Places.Framework.Model.Music.Release release = null;
            Places.Framework.Model.Video.Video video = null;
            Places.Framework.Model.Radio.Artist artist = null;
            try
            {   
                // The five searches are started here and not awaited yet. They keep running while
                // the provider lists below are loaded.
                Task<ResponseDocument<BooksResponse>> bookTask =
                 book.search(query, 1, Framework.Model.Utils.HalfResultCap);
                Task<ResponseDocument<ReleasesResponse>> musikTask =
                    release.search(query, 1, Framework.Model.Utils.HalfResultCap);
                Task<ResponseDocument<ArtistsResponse>> radioTask =
                    artist.search(query, 1, Framework.Model.Utils.HalfResultCap);
                Task<ResponseDocument<VideosResponse>> videoUnityTask =
                    video.search(query, Framework.Model.Utils.HalfResultCap, theme);
                Task<ResponseDocument<VideosResponse>> videoAcetraxTask =
                   video.search(query, OrderField.ViewCount, OrderDirection.Descending, 1, Framework.Model.Utils.HalfResultCap);

                List<Provider> providers = await DataService.GetBookAsync();
                List<Provider> musicproviders = await DataService.GetMusikAsync();
                List<Provider> providers1 = await DataService.GetRadioAsync();

                List<PlaceItem> movieproviders = await DataService.GetMovieAsync();
                
                List<PlaceItem> englishmovieproviders = await DataService.GetEnglishMovieAsync();
                // Waits for all five searches before any result is read. Because of this, the
                // awaits on the individual tasks and the .Result call in the video group return at
                // once instead of blocking. If a task faults, WhenAll rethrows its exception here.
                await Task.WhenAll(bookTask, musikTask, radioTask, videoUnityTask, videoAcetraxTask);

                List<ChannelGroup<HubItem>> resultData = new List<ChannelGroup<HubItem>>();

                book = (await bookTask).Response.Validate<BooksResponse>();
                release = (await musikTask).Response.Validate<ReleasesResponse>();
                artist = (await radioTask).Response.Validate<ArtistsResponse>();
                video = (await videoUnityTask).Response.Validate<VideosResponse>();
                Video videoAcetrax = (await videoAcetraxTask).Response.Validate<VideosResponse>();
                // Book hits are kept only when the whole title equals the query, compared with the
                // invariant culture and ignoring case. For example, the query "dune" keeps "Dune"
                // but not "Dune Messiah". The other groups match substrings instead.
                if (providers != null)
                    resultData.Add(new ChannelGroup<HubItem>(resources.GetString("BookchannelTitle"),
                        book.Books.Select(v => new HubItem
                        {
                            Channel = ChannelsType.BookChannels,
                            Title = v.Title,
                            SubTitle = String.Join(", ", v.Authors.Select(bookAuthor => bookAuthor.Name)),
                            Picture = v.Picture,
                            LocPicture = v.LocPicture,
                            LocPicsize = v.LocPicsize,
                            Provider = ChannelsType.Unity,
                            PlaceId = v.Id,
                            UniqueVId = v.UniqueId
                        }).Where(vid => !String.IsNullOrEmpty(vid.Picture) && (StringComparer.InvariantCultureIgnoreCase.Compare(query, vid.Title) == 0)), 
                        providers.Select(p => new HubItem()
                        {
                            Title = p.Name,
                            ChannelID = p.Id,
                            Picture = p.Picture,
                            Provider = ChannelsType.Unity,
                            Color = (Color)p.PlacesColor
                        }).Where(vid => !String.IsNullOrEmpty(vid.Picture))));
                // With an empty query, every artist is kept. Otherwise an artist is kept when its
                // lowercased name contains the lowercased query, so "bea" matches "The Beatles".
                // Distinct removes duplicate tiles according to the equality HubItem defines.
                resultData.Add(new ChannelGroup<HubItem>(resources.GetString("RadiochannelTitle"),
                    artist.Artists.Where(v=> string.IsNullOrEmpty(query)? true :(bool)v.Name.ToLower().Contains(query.ToLower()))
                    .Select(v => new HubItem
                    {
                        Channel = ChannelsType.RadioChannels,
                        Title = v.Name,
                        SubTitle = null,
                        Picture = v.Picture,
                        LocPicture = v.LocPicture,
                        LocPicsize = v.LocPicsize,
                        Provider = ChannelsType.SonyMusicEurope,
                        PlaceId = v.Id,
                        UniqueVId = v.UniqueId
                    }).Where(vid => !String.IsNullOrEmpty(vid.Picture)).Distinct(), providers1.Select(p => new HubItem()
                    {
                        Title = p.Name,
                        ChannelID = p.Id,
                        Picture = p.Picture,
                        Provider = ChannelsType.SonyMusicEurope,
                        Color = (Color)p.PlacesColor
                    }).Where(vid => !String.IsNullOrEmpty(vid.Picture))));
                // Releases are filtered on their title the same way artists are filtered on their
                // name. The subtitle joins author names with ", ", for example "A, B".
                resultData.Add(new ChannelGroup<HubItem>(resources.GetString("MusikchannelTitle"),
                    release.Releases.Where(v => string.IsNullOrEmpty(query) ? true : (bool)v.Title.ToLower().Contains(query.ToLower()))
                    .Select(v => new HubItem
                    {
                        Channel = ChannelsType.MusicChannels,
                        Title = v.Title,
                        SubTitle = String.Join(", ", v.Authors.Select(releaseAuthor => releaseAuthor.Name)),
                        Picture = v.Picture,
                        LocPicture = v.LocPicture,
                        LocPicsize = v.LocPicsize,
                        Provider = ChannelsType.SonyMusicEurope,
                        PlaceId = v.Id,
                        UniqueVId = v.UniqueId
                    }).Where(vid => !String.IsNullOrEmpty(vid.Picture)).Distinct(), musicproviders.Select(p => new HubItem()
                    {
                        Title = p.Name,
                        ChannelID = p.Id,
                        Picture = p.Picture,
                        Provider = ChannelsType.SonyMusicEurope,
                        Color = (Color)p.PlacesColor
                    }).Where(vid => !String.IsNullOrEmpty(vid.Picture))));
                // A null Genres list gives an empty subtitle rather than an exception.
                // EpisodeNumber is 0 when Serialnumber is null, empty or whitespace, so "12"
                // becomes 12 and "  " becomes 0. Any other non-numeric text makes Int32.Parse
                // throw a FormatException. On the provider side, a provider that is a Genre is
                // marked Movie and all others Episode. Short summaries are HTML-decoded, so
                // "&amp;" is shown as "&".
                resultData.Add(new ChannelGroup<HubItem>(resources.GetString("SearchChannelTitle"),
                    videoUnityTask.Result.Response.Validate<VideosResponse>().Videos
                    .Where(vid => string.IsNullOrEmpty(query) ? true : (bool)vid.Title.ToLower().Contains(query.ToLower()))
                    .Select(v => new HubItem
                    {
                        Channel = ChannelsType.AcetraxChannels,
                        Title = v.Title,
                        SubTitle = String.Join(", ", v.Genres != null ? v.Genres.Select(videoGenre => videoGenre.Name) : new List<string>(0)),
                        Picture = v.Picture,
                        LocPicture = v.LocPicture,
                        LocPicsize = v.LocPicsize,
                        Provider = ChannelsType.Unity,
                        PlaceId = v.Id,
                        UniqueVId = v.UniqueId,
                        FilmUrl = v.FilmUrl,
                        Publisher = v.Studio,
                        PlayCount = v.Viewcount.ToString(),
                        Description = System.Net.WebUtility.HtmlDecode(v.Shortsummary),
                        Year = v.Year,
                        EnglishDescription = System.Net.WebUtility.HtmlDecode(v.Shortsummaryenglish),
                        HashCode = v.Hashcode,
                        CipheredId = v.Id,
                        Streaming = v.ProductionType == StreamingType.Episode ? StreamingType.Episode : StreamingType.Movie,
                        EpisodeNumber = Int32.Parse((String.IsNullOrEmpty(v.Serialnumber) || String.IsNullOrWhiteSpace(v.Serialnumber)) ? "0" : v.Serialnumber)

                    }).Where(vid => !String.IsNullOrEmpty(vid.Picture)),
                    movieproviders.Select(p => new HubItem()
                    {
                        Title = p.Name,
                        ChannelID = p.Id,
                        Picture = p.Picture,
                        Provider = ChannelsType.Unity,
                        Color = (Color)p.PlacesColor,
                        Streaming = p is Genre ? StreamingType.Movie : StreamingType.Episode
                    }).Where(vid => !String.IsNullOrEmpty(vid.Picture))));

                    // Every group starts with CheckedItems at 0, whatever values the ChannelGroup
                    // constructor leaves.
                    resultData.ForEach(g => g.CheckedItems = 0);
                return resultData;
            }
            catch (ServiceCommunicationError)
            {
                // ServiceCommunicationError is rethrown unchanged, so callers can tell a
                // communication failure apart from other errors.
                throw;
            }
            catch
            {
                throw;
            }
        }
    }
}
