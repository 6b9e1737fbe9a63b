/*
 * Runs the music calls of the business layer against the shared test service: releases, artists,
 * tags, tracks and playlists. The calls for the user's releases, the user's tracks, streaming and
 * download, and playlists each run between LogIn and a LogOut in a finally block. This keeps the
 * shared LoginManager logged out for other tests even when an assert fails. The release test then
 * checks that the same user call fails once logged out.
 */
using System.Linq;
using System.Threading.Tasks;
using System.Web;
using Places.Framework.BusinessLogic.Music;
using Places.Framework.BusinessLogic.PlayList;
using Places.Framework.Model;
using Places.Framework.Model.Music;
using Places.Framework.Model.MyMusic;
using Xunit;
using static Places.Tests.BusinessLogic.Server;

namespace Places.Tests.BusinessLogic
{
    /// <summary>B5 releases, B6 artists and tags, B7 tracks, B8 playlists; the locker and the playlists are
    /// the logged-in user's.</summary>
    [Collection("Places")]
    public class MusicTests
    {
        [Fact]
        public async Task Releases_SearchDetailsChartsTopNewRecommended_AndTheUsers()
        {
            var release = new Release();
            // GetDetails answers with the release and its tracks side by side in one response.
            var details = (await new Release { Id = "r1" }.GetDetails(1, 10)).Response;
            var filled = new Release { Id = "r1" };
            // FillTracks fills the release's own Tracks list in place, with the same three tracks
            // the details call returns.
            await filled.FillTracks();

            Assert.Equal("r1", Ids((await release.Search("blue", 1, 10)).Response.Releases.Releases));
            Assert.Equal("Blue Horizon: t1,t2,t3", details.Releases.Releases.Single().Name + ": " + Ids(details.Tracks.Tracks));
            Assert.Equal("t1,t2,t3", Ids(filled.Tracks));
            Assert.Equal("r1,r2", Ids((await release.GetWeekChart(1, 10)).Response.Releases.Releases));
            Assert.Equal("r1,r3", Ids((await release.GetYearChart(1, 10)).Response.Releases.Releases));
            // The count caps the number of releases: asking for 5 gives the two top releases, and
            // asking for 1 gives only the first.
            Assert.Equal("r1,r3", Ids(await release.GetTop(5)));
            Assert.Equal("r1", Ids(await release.GetTop(1)));
            Assert.Equal("r1,r2", Ids(await release.GetNew(5)));
            Assert.Equal("r2", Ids((await release.GetRecommended(1, 10)).Response.Releases.Releases));
            // The name must reach the detail URI escaped. The & in Rock & Roll #1 would otherwise
            // split the query value at "Rock ", and the # would end the query, so decoding would
            // not give the name back whole.
            Assert.Equal("Rock & Roll #1", HttpUtility.ParseQueryString(new Release { Id = "r9", Name = "Rock & Roll #1" }.GetDetailUri().Query)["oid_hash_arg_value_0"]);
            await LogIn();
            try
            {
                Assert.Equal("r1,r2", Ids((await release.GetUserReleases(1, 10)).Response.Releases.Releases));
            }
            finally
            {
                await LogOut();
            }
            // Once logged out, the user's releases come back as an error rather than an empty
            // list.
            Assert.Equal(ResponseStatusType.Error, (await release.GetUserReleases(1, 10)).Response.Status);
        }

        [Fact]
        public async Task Artists_SearchChartReleases_AndTagsWithTheirReleases()
        {
            var artist = new Artist();

            // The boolean and the paging arguments are passed as the calls require; the expected
            // ids depend on the test data.
            Assert.Equal("a1,a3", Ids((await artist.Search("lantern", true, 1, 10)).Response.Artists.Artists));
            Assert.Equal("a1,a2", Ids((await artist.Chart(false, 1, 10)).Response.Artists.Artists));
            Assert.Equal("r1,r3", Ids((await new Artist { Id = "a1" }.GetReleases(1, 10)).Response.Releases.Releases));
            Assert.Equal("rock,jazz", Ids((await new Tag().GetTags(2)).Response.Tags.Tags));
            Assert.Equal("r2", Ids((await new Tag { Id = "jazz" }.GetReleases(1, 10)).Response.Releases.Releases));
        }

        [Fact]
        public async Task Tracks_PreviewStreamingDownloadSearchPrice_AndTheUsers()
        {
            // Single makes the test fail unless the search finds exactly one track.
            var track = (await new Track().Search("harbour", 1, 10)).Response.Tracks.Tracks.Single();
            var price = await track.GetPrice();

            Assert.Equal("t1", track.Id);
            Assert.Equal("http://preview.example/t1.mp3", await track.GetPreviewUrl());
            Assert.Equal("0.99 EUR", price.Value + " " + price.Currency);
            await LogIn();
            try
            {
                // The user's tracks, streaming and download URLs are only asked for while logged
                // in.
                Assert.Equal("t1,t2,t4", Ids((await track.GetUserTracks(1, 10)).Response.Tracks.Tracks));
                Assert.Equal("http://stream.example/t1/17.mp3", await track.GetStreamingUrl());
                Assert.Equal("http://download.example/t1/17.mp3", await track.GetDownloadUrl());
            }
            finally
            {
                await LogOut();
            }
        }

        [Fact]
        public async Task PlayLists_TheUsers_AndOnesTracksAsFoundInTheLibrary()
        {
            await LogIn();
            try
            {
                var detail = await new PlayList { Id = "p1" }.GetUserPlayListDetail();
                // A playlist id that the user does not have gives an error status, which is
                // checked after the known one.
                var unknown = await new PlayList { Id = "p9" }.GetUserPlayListDetail();

                Assert.Equal("p1,p2", Ids((await new PlayList().GetUserPlayLists()).Response.PlayLists.PlayLists));
                // The playlist's tracks are expected as t2 and t4, in that order.
                Assert.Equal("t2,t4", Ids(detail.Response.PlayLists.PlayLists.Single().Tracks));
                Assert.Equal(ResponseStatusType.Error, unknown.Response.Status);
            }
            finally
            {
                await LogOut();
            }
        }
    }
}
