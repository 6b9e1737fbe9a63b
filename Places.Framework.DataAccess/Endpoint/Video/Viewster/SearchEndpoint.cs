/*
 * Builds the public video search request, sending the query under key q with page and page size as
 * text.
 */
namespace Places.Framework.DataAccess.Endpoint.Video.Viewster
{
    public sealed class SearchEndpoint : PlacesEndpoint
    {
        public SearchEndpoint(string query, int page, int pageSize) : base(SecurityType.Public, "/places/video/viewster/search")
        {
            Parameters.Add("q", query);
            Parameters.Add("page", page.ToString());
            Parameters.Add("pageSize", pageSize.ToString());
        }
    }
}
