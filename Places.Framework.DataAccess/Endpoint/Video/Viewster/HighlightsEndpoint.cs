/*
 * Builds the public video highlights request, sending only page and page size as text.
 */
namespace Places.Framework.DataAccess.Endpoint.Video.Viewster
{
    public sealed class HighlightsEndpoint : PlacesEndpoint
    {
        public HighlightsEndpoint(int page, int pageSize) : base(SecurityType.Public, "/places/video/viewster/highlights")
        {
            Parameters.Add("page", page.ToString());
            Parameters.Add("pageSize", pageSize.ToString());
        }
    }
}
