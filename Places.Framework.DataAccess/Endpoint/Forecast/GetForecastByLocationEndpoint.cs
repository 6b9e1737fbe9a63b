using Places.Framework.DataAccess.Endpoint;
using Places.Framework.Model;

namespace Places.Framework.DataAccess.Endpoint.Forecast
{
    /// <summary>
    /// GetForecastByLocation endpoint wrapper.
    /// </summary>
    public sealed class GetForecastByLocationEndpoint : PlacesEndpoint
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GetForecastByLocationEndpoint"/> class.
        /// </summary>
        public GetForecastByLocationEndpoint(string locationId, string language, string metric) : base(SecurityType.Public, "/places/forecast/get/bylocation")
        {
            // Required params
            this.Parameters.Add("location", locationId);

            // Only the location is required. The optional language and metric are omitted when
            // empty, so the service's defaults apply.
            if (!string.IsNullOrEmpty(language))
            {
                this.Parameters.Add("language", language);
            }

            if (!string.IsNullOrEmpty(metric))
            {
                this.Parameters.Add("metric", metric);
            }
        }
    }
}
