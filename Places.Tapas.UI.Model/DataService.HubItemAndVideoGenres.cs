/*
 * Looks up one hub item for a place and channel, and loads the list of video genres. GetHubItem
 * switches first on place and then on channel. Each branch awaits one service request, picks the
 * entry whose Id equals the requested id and wraps it in a HubItem, passing an empty string and
 * null as the last two arguments. Video channels with no case, game requests that never ran, and
 * unknown places raise a plain Exception. GetVideoGenres returns the genres from one request when
 * its status is Ok, and an empty list otherwise.
 */
using Places.Framework.BusinessLogic.Radio;
using Places.Framework.Model;
using Places.Framework.Model.Radio;
using System;
using System.Threading.Tasks;
using Places.Framework.Model.Music;
using Places.Framework.Model.Video;
using Places.Framework.Model.Book;
using System.Collections.Generic;
using System.Linq;
using Places.Framework.Model.Game;
using Places.Framework.BusinessLogic.Music;
using Places.Framework.BusinessLogic.Video.Viewster;
using Places.Framework.BusinessLogic.Video.Acetrax;
using Places.Framework.BusinessLogic.Book;
using Places.Framework.BusinessLogic.Game;

namespace Places.Tapas.UI.Model
{
    public partial class DataService
    {
        public async Task<HubItem> GetHubItem(Place place, ChannelsType channel, string itemId)
        {
            // Every path below either assigns a new HubItem or throws, so the method never returns
            // null. The wrapped entry itself can be null when no id matches.
            HubItem resultHubItem = null;
            switch (place)
            {
                case Place.Music:
                    {
                        switch (channel)
                        {
                            case ChannelsType.AupeoStationsBroadcast:
                                {
                                    var response = await new Station().GetBroadcastFeatured();
                                    // The featured item is chosen by an exact, case-sensitive id
                                    // match in the returned list. With no match, HubItem receives
                                    // null and no exception is raised here.
                                    resultHubItem = new HubItem(response.Response.Stations.Stations.Where(s => s.Id.Equals(itemId)).FirstOrDefault(), channel, String.Empty, null);
                                }
                                break;
                            case ChannelsType.AupeoStationArtists:
                                {
                                    // The match is searched only among the entries this one call
                                    // returns (arguments 1 and 50). An artist outside that result
                                    // gives a HubItem that wraps null.
                                    var response = await new Places.Framework.Model.Radio.Artist().Featured(1, 50);
                                    resultHubItem = new HubItem(response.Response.Artists.Artists.Where(a => a.Id.Equals(itemId)).FirstOrDefault(), channel, String.Empty, null);
                                }
                                break;
                            case ChannelsType.AupeoStationGenres:
                                {
                                    var response = await new Places.Framework.Model.Radio.Genre().Get();
                                    resultHubItem = new HubItem(response.Response.Genres.Genres.Where(g => g.Id.Equals(itemId)).FirstOrDefault(), channel, String.Empty, null);
                                }
                                break;
                            default:
                                {
                                    // This covers every Music channel not named above. The details
                                    // are requested for the id, yet the returned release list is
                                    // still filtered by that same id before wrapping.
                                    var response = await new Release() { Id = itemId }.GetDetails(1, 50);
                                    resultHubItem = new HubItem(response.Response.Releases.Releases.Where(a => a.Id.Equals(itemId)).FirstOrDefault(), channel, String.Empty, null);
                                }
                                break;
                        }
                    }
                    break;
                case Place.Video:
                    {
                        var video = new Video();
                        ResponseDocument<VideosResponse> response = null;
                        switch (channel)
                        {
                            // The four Viewster channels share one lookup. The id must be set on
                            // the Video instance before the call, because the details request
                            // takes no id argument.
                            case ChannelsType.ViewsterTags:
                            case ChannelsType.ViewsterHighlights:
                            case ChannelsType.ViewsterFree:
                            case ChannelsType.ViewsterTop:
                                video.Id = itemId;
                                response = await video.GetViewsterDetails();
                                resultHubItem = new HubItem(response.Response.Videos.Videos.Where(v => v.Id.Equals(itemId)).FirstOrDefault(), channel, String.Empty, null);
                                break;
                            // Acetrax channels follow the Viewster pattern but call the Acetrax
                            // details request instead.
                            case ChannelsType.AcetraxTags:
                            case ChannelsType.AcetraxToplists:
                                video.Id = itemId;
                                response = await video.GetAcetraxDetails();
                                resultHubItem = new HubItem(response.Response.Videos.Videos.Where(v => v.Id.Equals(itemId)).FirstOrDefault(), channel, String.Empty, null);
                                break;
                            // Any other video channel is unsupported and fails at once instead of
                            // returning an empty item.
                            default:
                                throw new Exception();
                        }
                    }
                    break;
                case Place.Book:
                    {
                        // Books ignore the channel for the request. The channel is only handed on
                        // to the HubItem.
                        var response = await new Book() { Id = itemId }.GetDetails();
                        resultHubItem = new HubItem(response.Response.Books.Books.Where(b => b.Id.Equals(itemId)).FirstOrDefault(), channel, String.Empty, null);
                    }
                    break;
                case Place.Game:
                    {
                        var game = new Game();
                        ResponseDocument<GamesResponse> response = null;
                        // This switch has no default, so any other channel leaves response null,
                        // which leads to the exception below.
                        switch (channel)
                        {
                            case ChannelsType.WildtangentNew:
                                response = await game.GetNew();
                                break;
                            case ChannelsType.WildtangentEnthusiast:
                                response = await game.GetEnthusiast();
                                break;
                            case ChannelsType.WildtangentCasual:
                                response = await game.GetCasual();
                                break;
                            case ChannelsType.WildtangentFamily:
                                response = await game.GetFamily();
                                break;
                        }
                        if (response != null)
                        {
                            // Game ids may carry a "?" suffix that the listed ids lack. For
                            // example, "abc?x=1" becomes "abc" before matching. An id without "?"
                            // is used unchanged.
                            var itemIdNormalized = itemId;
                            var indexOfChar = itemId.IndexOf("?");
                            if (indexOfChar != -1)
                            {
                                itemIdNormalized = itemId.Substring(0, indexOfChar);
                            }
                            resultHubItem = new HubItem(response.Response.Games.Games.Where(s => s.Id.Equals(itemIdNormalized)).FirstOrDefault(), channel, String.Empty, null);
                        }
                        else
                        {
                            // Reached only when no game channel matched, because each matched case
                            // assigns the awaited response.
                            throw new Exception();
                        }
                    }
                    break;
                default:
                    throw new Exception();
            }
            return resultHubItem;
        }

        public async Task<List<Places.Framework.Model.Video.Genre>> GetVideoGenres()
        {
            // The list is created up front so that a failed status still yields an empty list
            // rather than null.
            var genreListResult = new List<Places.Framework.Model.Video.Genre>();
            var genre = new Places.Framework.Model.Video.Genre();
            var getGenresTask = genre.GetGenres(1, 20);
            // Awaiting WhenAll over this single task just waits for it. Reading Result afterwards
            // therefore does not block.
            await Task.WhenAll(getGenresTask);
            // A status other than Ok adds nothing and raises no exception; the caller sees only an
            // empty list.
            if (ResponseStatusType.Ok.Equals(getGenresTask.Result.Response.Status))
            {
                // The genres are copied into a new list rather than returning the response's own
                // collection.
                foreach (var genreElement in getGenresTask.Result.Response.Genres.Genres)
                {
                    genreListResult.Add(genreElement);
                }
            }
            return genreListResult;
        }
    }
}
