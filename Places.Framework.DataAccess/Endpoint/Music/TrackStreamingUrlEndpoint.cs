/*
 * Builds a request with the Protected security type for a track's streaming address under the user
 * locker path, sending track, release and format ids as given.
 */
namespace Places.Framework.DataAccess.Endpoint.Music
{
    public sealed class TrackStreamingUrlEndpoint : PlacesEndpoint
    {
        public TrackStreamingUrlEndpoint(string trackId, string releaseId, string formatId)
            : base(SecurityType.Protected, "/places/user/locker/streaming")
        {
            Parameters.Add("trackId", trackId);
            Parameters.Add("releaseId", releaseId);
            Parameters.Add("formatId", formatId);
        }
    }
}
