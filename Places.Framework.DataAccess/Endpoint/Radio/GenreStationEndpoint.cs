/*
 * Builds the public request for the personal-radio station of one genre, sent under key genre.
 */
namespace Places.Framework.DataAccess.Endpoint.Radio
{
    public sealed class GenreStationEndpoint : PlacesEndpoint
    {
        public GenreStationEndpoint(string genre)
            : base(SecurityType.Public, "/places/music/personalradio/genre/station")
        {
            Parameters.Add("genre", genre);
        }
    }
}
