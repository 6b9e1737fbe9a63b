/*
 * Builds the public request for the station of one mood, sent unchanged under key mood.
 */
namespace Places.Framework.DataAccess.Endpoint.Radio
{
    public sealed class MoodStationEndpoint : PlacesEndpoint
    {
        public MoodStationEndpoint(string mood)
            : base(SecurityType.Public, "/places/music/personalradio/mood/station")
        {
            Parameters.Add("mood", mood);
        }
    }
}
