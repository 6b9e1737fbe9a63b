/*
 * Names the public path for featured broadcast stations, and the request carries no parameters.
 */
namespace Places.Framework.DataAccess.Endpoint.Radio
{
    public sealed class BroadcastFeaturedStationsEndpoint : PlacesEndpoint
    {
        public BroadcastFeaturedStationsEndpoint()
            : base(SecurityType.Public, "/places/music/personalradio/broadcast/featured")
        {
        }
    }
}
