/*
 * Builds the public request for one broadcast station, identified by the given station id string.
 */
namespace Places.Framework.DataAccess.Endpoint.Radio
{
    public sealed class BroadcastStationEndpoint : PlacesEndpoint
    {
        public BroadcastStationEndpoint(string stationId)
            : base(SecurityType.Public, "/places/music/personalradio/broadcast/station")
        {
            Parameters.Add("stationId", stationId);
        }
    }
}
