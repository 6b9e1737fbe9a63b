/*
 * Builds the public track search request, sending the query under key q together with page and
 * page size as text.
 */
namespace Places.Framework.DataAccess.Endpoint.Music
{
    public sealed class TrackSearchEndpoint : PlacesEndpoint
    {
        public TrackSearchEndpoint(string query, int page, int pageSize) : base(SecurityType.Public, "/places/music/track/search")
        {
            Parameters.Add("q", query);
            Parameters.Add("page", page.ToString());
            Parameters.Add("pageSize", pageSize.ToString());
        }
    }
}
