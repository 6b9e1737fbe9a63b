/*
 * Builds the public video genre list request, which unlike the other genre list is paged by page
 * and page size.
 */
namespace Places.Framework.DataAccess.Endpoint.Video.Viewster
{
    public sealed class GenresEndpoint : PlacesEndpoint
    {
        public GenresEndpoint(int page, int pageSize) : base(SecurityType.Public, "/places/video/viewster/genres")
        {
            Parameters.Add("page", page.ToString());
            Parameters.Add("pageSize", pageSize.ToString());
        }
    }
}
