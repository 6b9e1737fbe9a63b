/*
 * Names the public provider-per-place path, and the request takes no parameters.
 */
namespace Places.Framework.DataAccess.Endpoint.Utils
{
    public sealed class ProvidersPerPlaceEndpoint : PlacesEndpoint
    {
        public ProvidersPerPlaceEndpoint()
            : base(SecurityType.Public, "/client/provider/place")
        {
        }
    }
}
