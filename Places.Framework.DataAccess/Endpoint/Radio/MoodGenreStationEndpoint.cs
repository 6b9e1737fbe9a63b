/*
 * Builds the public request for a mood station selected by genre, sent under key genre.
 */
namespace Places.Framework.DataAccess.Endpoint.Radio
{
    public sealed class MoodGenreStationEndpoint : PlacesEndpoint
    {
        public MoodGenreStationEndpoint(string genre)
            : base(SecurityType.Public, "/places/music/personalradio/mood/station/bygenre")
        {
            Parameters.Add("genre", genre);
        }
    }
}
