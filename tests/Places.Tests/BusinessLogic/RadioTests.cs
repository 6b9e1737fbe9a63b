/*
 * Runs the radio calls against the shared test service in one test. It lists featured artists,
 * genres, moods and broadcast stations. It then follows items it got back into their subgenres,
 * genres and tracks, using the Ids shorthand to compare the results.
 */
using System.Threading.Tasks;
using Places.Framework.BusinessLogic.Radio;
using Places.Framework.Model.Radio;
using Xunit;
using static Places.Tests.BusinessLogic.Server;

namespace Places.Tests.BusinessLogic
{
    /// <summary>B9: radio artists, genres and subgenres, moods, broadcast stations, and a playable item's tracks.</summary>
    [Collection("Places")]
    public class RadioTests
    {
        [Fact]
        public async Task Radio_ArtistsGenresMoodsStations_AndFillingAnItemsTracks()
        {
            var featured = (await new Artist().Featured(1, 10)).Response.Artists.Artists;
            // The first featured artist's tracks are expected to carry the artist's name as their
            // station name, as the assert below checks on the second track.
            var artistTracks = (await featured[0].GetTracks()).Response.Tracks.Tracks;
            var genres = (await new Genre().Get()).Response.Genres.Genres;
            var moods = (await new Mood().Get()).Response.Moods.Moods;
            var stations = (await new Station().GetBroadcastFeatured()).Response.Stations.Stations;
            // FillTracks fills the second station's own Tracks list in place; the last assert
            // reads it from there.
            await stations[1].FillTracks();

            Assert.Equal("ra2", Ids((await new Artist().Search("mira")).Response.Artists.Artists));
            Assert.Equal("ra1,ra2", Ids(featured));
            Assert.Equal("rt1,rt2 on The Lanterns", Ids(artistTracks) + " on " + artistTracks[1].StationName);
            Assert.Equal("g1,g2", Ids(genres));
            Assert.Equal("sg1,sg2", Ids((await genres[0].GetSubgenres()).Response.Subgenres.Subgenres));
            // The first genre's tracks are expected to be rt1, rt2 and rt4; its second subgenre's
            // tracks, rt2 and rt4, are among them.
            Assert.Equal("rt1,rt2,rt4", Ids((await genres[0].GetTracks()).Response.Tracks.Tracks));
            Assert.Equal("rt2,rt4", Ids((await new Subgenre { Id = "sg2" }.GetTracks()).Response.Tracks.Tracks));
            Assert.Equal("m1,m2", Ids(moods));
            // Get with a genre name narrows the moods to those expected for Jazz.
            Assert.Equal("m1", Ids((await new Mood().Get("Jazz")).Response.Moods.Moods));
            Assert.Equal("g2", Ids((await moods[0].GetGenres()).Response.Genres.Genres));
            Assert.Equal("rt3", Ids((await moods[0].GetTracks()).Response.Tracks.Tracks));
            // GetAllMoodsTracks on the second mood, filtered to Rock, is expected to give only
            // rt1.
            Assert.Equal("rt1", Ids((await moods[1].GetAllMoodsTracks("Rock")).Response.Tracks.Tracks));
            Assert.Equal("s1,s2", Ids(stations));
            Assert.Equal("s1,s3", Ids((await new Station().GetByGenre("Rock")).Response.Stations.Stations));
            Assert.Equal("rt3 on Jazz FM Milano", Ids(stations[1].Tracks) + " on " + stations[1].Tracks[0].StationName);
        }
    }
}
