/*
 * Names the public support path under tapas, and no parameters are added.
 */
namespace Places.Framework.DataAccess.Endpoint.Support
{
    public sealed class GetEndpoint : PlacesEndpoint
    {
        public GetEndpoint()
            : base(SecurityType.Public, "/places/tapas/support")
        {
        }
    }
}
