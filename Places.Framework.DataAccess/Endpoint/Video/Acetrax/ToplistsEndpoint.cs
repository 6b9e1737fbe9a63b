/*
 * Names the public path that lists the available toplists, and the request carries no parameters.
 */
namespace Places.Framework.DataAccess.Endpoint.Video.Acetrax
{
    public sealed class ToplistsEndpoint : PlacesEndpoint
    {
        public ToplistsEndpoint()
            : base(SecurityType.Public, "/places/video/acetrax/highlights/toplist")
        {
        }
    }
}
