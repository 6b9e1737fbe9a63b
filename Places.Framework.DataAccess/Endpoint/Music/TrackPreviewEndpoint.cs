/*
 * Builds the public request for a track preview, identified only by the given track id.
 */
namespace Places.Framework.DataAccess.Endpoint.Music
{
    public sealed class TrackPreviewEndpoint : PlacesEndpoint
    {
        public TrackPreviewEndpoint(string trackId) : base(SecurityType.Public, "/places/music/track/preview")
        {
            Parameters.Add("trackId", trackId);
        }
    }
}
