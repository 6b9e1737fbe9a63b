/*
 * Names the public product path under tapas, and the request takes no parameters.
 */
namespace Places.Framework.DataAccess.Endpoint.Product
{
    public sealed class GetEndpoint : PlacesEndpoint
    {
        public GetEndpoint()
            : base(SecurityType.Public, "/places/tapas/product")
        {
        }
    }
}
