/*
 * Builds the public request for a release chart over a period, sending the period as its string
 * value and page and page size as text.
 */
using Ixrinor.Foundation.Core.Enumeration;

namespace Places.Framework.DataAccess.Endpoint.Music
{
    public sealed class ReleaseChartEndpoint : PlacesEndpoint
    {
        public ReleaseChartEndpoint(Period period, int page, int pageSize)
            : base(SecurityType.Public, "/places/music/release/chart/lastperiod")
        {
            Parameters.Add("period", period.GetStringValue());
            Parameters.Add("page", page.ToString());
            Parameters.Add("pageSize", pageSize.ToString());
        }
    }
}
