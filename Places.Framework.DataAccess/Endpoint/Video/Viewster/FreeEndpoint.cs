/*
 * Builds the public request for free videos, sending only page and page size as text.
 */
namespace Places.Framework.DataAccess.Endpoint.Video.Viewster
{
    public sealed class FreeEndpoint : PlacesEndpoint
    {
        public FreeEndpoint(int page, int pageSize) : base(SecurityType.Public, "/places/video/viewster/free")
        {
            Parameters.Add("page", page.ToString());
            Parameters.Add("pageSize", pageSize.ToString());
        }
    }
}
