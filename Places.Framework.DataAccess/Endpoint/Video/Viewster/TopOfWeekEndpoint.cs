/*
 * Builds the public request for the week's top videos, sending only page and page size as text.
 */
namespace Places.Framework.DataAccess.Endpoint.Video.Viewster
{
    public sealed class TopOfWeekEndpoint : PlacesEndpoint
    {
        public TopOfWeekEndpoint(int page, int pageSize) : base(SecurityType.Public, "/places/video/viewster/topofweek")
        {
            Parameters.Add("page", page.ToString());
            Parameters.Add("pageSize", pageSize.ToString());
        }
    }
}
