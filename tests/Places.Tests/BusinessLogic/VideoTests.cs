/*
 * Exercises both video providers against the stub server. For Acetrax it covers genres and their
 * videos, toplists and their videos, search and details. For Viewster it covers the week, free and
 * highlight lists, search, similar videos, details with a streaming URL, and genres with their
 * videos. Every expected list is compared in order, so sorting and filtering both count.
 */
using System.Linq;
using System.Threading.Tasks;
using Places.Framework.BusinessLogic.Video.Acetrax;
using Places.Framework.BusinessLogic.Video.Viewster;
using Places.Framework.Model;
using Places.Framework.Model.Video;
using Xunit;
using static Places.Tests.BusinessLogic.Server;

namespace Places.Tests.BusinessLogic
{
    /// <summary>B10: Acetrax videos; B11: Viewster videos.</summary>
    [Collection("Places")]
    public class VideoTests
    {
        /// <summary>
        /// Short names for the sort passed to each Acetrax genre and search call below: by title,
        /// ascending.
        /// </summary>
        const OrderField Title = OrderField.Title;
        const OrderDirection Up = OrderDirection.Ascending;

        [Fact]
        public async Task Acetrax_GenresAndTheirVideos_ToplistsAndTheirVideos_SearchAndDetails()
        {
            var genres = (await new Genre().GetGenres()).Response.Genres.Genres;
            var toplists = (await new Toplist().GetToplists()).Response.Toplists.Toplists;
            // Details are requested from a Video that holds only an Id. Single fails the test
            // unless exactly one video comes back.
            var detail = (await new Video { Id = "v2" }.GetAcetraxDetails()).Response.Videos.Videos.Single();

            Assert.Equal("ag1,ag2", Ids(genres));
            // With no offer type, the first genre's videos come back sorted by title, v3 before
            // v1. Passing OfferType.Rent on the next line narrows them to v1.
            Assert.Equal("v3,v1", Ids((await genres[0].GetVideos(null, Title, Up, 1, 10)).Response.Videos.Videos));
            Assert.Equal("v1", Ids((await genres[0].GetVideos(OfferType.Rent, Title, Up, 1, 10)).Response.Videos.Videos));
            Assert.Equal("tl1,tl2", string.Join(",", toplists.Select(toplist => toplist.Id)));
            // The second toplist takes no sort arguments and gives v1 then v3, page 1 of size 10.
            Assert.Equal("v1,v3", Ids((await toplists[1].GetVideos(1, 10)).Response.Videos.Videos));
            // The search for "long" uses the same title sort and gives v3 before v1, like the
            // unfiltered genre list.
            Assert.Equal("v3,v1", Ids((await new Video().Search("long", null, Title, Up, 1, 10)).Response.Videos.Videos));
            // The name and each price value are joined by spaces, so a title with two prices reads
            // "Laughing Matters 2.99 9.99".
            Assert.Equal("Laughing Matters 2.99 9.99", detail.Name + " " + string.Join(" ", detail.Prices.Select(price => price.Value)));
        }

        [Fact]
        public async Task Viewster_ListsSearchSimilarDetailsStreamingUrl_GenresAndTheirVideos()
        {
            var video = new Video();
            // Viewster details are likewise requested from a Video holding only its id. Single
            // requires exactly one result.
            var detail = (await new Video { Id = "w1" }.GetViewsterDetails()).Response.Videos.Videos.Single();
            var genres = (await new Genre().GetGenres(1, 10)).Response.Genres.Genres;

            Assert.Equal("w1,w2", Ids((await video.GetTopOfWeek(1, 10)).Response.Videos.Videos));
            Assert.Equal("w1,w3", Ids((await video.GetFree(1, 10)).Response.Videos.Videos));
            Assert.Equal("w1,w2", Ids((await video.GetHighlights(1, 10)).Response.Videos.Videos));
            Assert.Equal("w2", Ids((await video.Search("night", 1, 10)).Response.Videos.Videos));
            // Similar videos are asked for from a video that holds only the id w1, and the list
            // holds only w2.
            Assert.Equal("w2", Ids((await new Video { Id = "w1" }.GetSimilar(1, 10)).Response.Videos.Videos));
            Assert.Equal("Ocean Deep", detail.Name);
            // The streaming URL is awaited from the detail object for the language "en".
            Assert.Equal("http://stream.example/viewster/w1-adv.m3u8", await detail.GetStreamingUrl("en"));
            Assert.Equal("vg1,vg2", Ids(genres));
            // genres[1] is vg2 from the list checked on the line before, and its videos are w2 and
            // w3.
            Assert.Equal("w2,w3", Ids((await genres[1].GetVideos(1, 10)).Response.Videos.Videos));
        }
    }
}
