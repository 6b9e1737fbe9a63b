using Places.Framework.DataAccess.Endpoint;
using Places.Framework.Model;

namespace Places.Framework.DataAccess.Endpoint.Forecast
{
    /// <summary>
    /// GeoRef Forecast endpoint wrapper.
    /// </summary>
    public sealed class GeoRefForecastEndpoint : PlacesEndpoint
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GeoRefForecastEndpoint"/> class.
        /// </summary>
        public GeoRefForecastEndpoint(string language, string metric) : base(SecurityType.Public, "/places/forecast/get")
        {
            // The language is sent as "language" only when it is non-empty. ToUri may also add
            // "userlanguage"; the two keys differ, so they do not collide.
            if (!string.IsNullOrEmpty(language))
            {
                this.Parameters.Add("language", language);
            }

            // The metric parameter is left out entirely when it is null or empty.
            if (!string.IsNullOrEmpty(metric))
            {
                this.Parameters.Add("metric", metric);
            }
        }
    }
}
