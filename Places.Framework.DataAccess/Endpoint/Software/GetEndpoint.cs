/*
 * Names the public software path, and the request takes no parameters.
 */
namespace Places.Framework.DataAccess.Endpoint.Software
{
    public sealed class GetEndpoint : PlacesEndpoint
    {
        public GetEndpoint() : base(SecurityType.Public, "/places/tapas/software")
        {
        }
    }
}
