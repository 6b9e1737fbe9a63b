/*
 * Names the public service path under tapas, and no parameters are added.
 */
namespace Places.Framework.DataAccess.Endpoint.Service
{
    public sealed class GetEndpoint : PlacesEndpoint
    {
        public GetEndpoint()
            : base(SecurityType.Public, "/places/tapas/service")
        {
        }
    }
}
