/*
 * Builds the public track price request, sending both the release id and the track id as given.
 */
namespace Places.Framework.DataAccess.Endpoint.Music
{
    public sealed class TrackPriceEndpoint : PlacesEndpoint
    {
        public TrackPriceEndpoint(string releaseId, string trackId)
            : base(SecurityType.Public, "/places/music/track/price")
        {
            Parameters.Add("releaseId", releaseId);
            Parameters.Add("trackId", trackId);
        }
    }
}
