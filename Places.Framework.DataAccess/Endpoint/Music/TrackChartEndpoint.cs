/*
 * Builds the public track chart request, which takes no period and sends only page and page size
 * as text.
 */
namespace Places.Framework.DataAccess.Endpoint.Music
{
    public sealed class TrackChartEndpoint : PlacesEndpoint
    {
        public TrackChartEndpoint(int page, int pageSize)
            : base(SecurityType.Public, "/places/music/track/chart")
        {
            Parameters.Add("page", page.ToString());
            Parameters.Add("pageSize", pageSize.ToString());
        }
    }
}
