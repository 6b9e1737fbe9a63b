/*
 * Builds the public request for the personal-radio station of one artist, given by its artist id.
 */
namespace Places.Framework.DataAccess.Endpoint.Radio
{
    public sealed class ArtistStationEndpoint : PlacesEndpoint
    {
        public ArtistStationEndpoint(string artistId)
            : base(SecurityType.Public, "/places/music/personalradio/artist/station")
        {
            Parameters.Add("artistId", artistId);
        }
    }
}
