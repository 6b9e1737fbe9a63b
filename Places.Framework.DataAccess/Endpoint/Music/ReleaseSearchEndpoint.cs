/*
 * Builds the public release search request, sending the query under the short key q together with
 * page and page size as text.
 */
namespace Places.Framework.DataAccess.Endpoint.Music
{
    public sealed class ReleaseSearchEndpoint : PlacesEndpoint
    {
        public ReleaseSearchEndpoint(string query, int page, int pageSize)
            : base(SecurityType.Public, "/places/music/release/search")
        {
            Parameters.Add("q", query);
            Parameters.Add("page", page.ToString());
            Parameters.Add("pageSize", pageSize.ToString());
        }
    }
}
