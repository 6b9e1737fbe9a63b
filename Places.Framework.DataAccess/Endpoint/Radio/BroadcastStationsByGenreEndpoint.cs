/*
 * Builds the public request that lists broadcast stations for one genre, with the genre string
 * passed unchanged.
 */
namespace Places.Framework.DataAccess.Endpoint.Radio
{
    public sealed class BroadcastStationsByGenreEndpoint : PlacesEndpoint
    {
        public BroadcastStationsByGenreEndpoint(string genre)
            : base(SecurityType.Public, "/places/music/personalradio/broadcast/bygenre")
        {
            Parameters.Add("genre", genre);
        }
    }
}
