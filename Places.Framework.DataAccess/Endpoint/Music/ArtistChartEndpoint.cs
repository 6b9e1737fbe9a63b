using Foundation = Ixrinor.Foundation.Core;

using Places.Framework.Model.Music;

namespace Places.Framework.DataAccess.Endpoint.Music
{
    /// <summary>
    /// Get ArtistChart endpoint wrapper.
    /// </summary>
    public sealed class ArtistChartEndpoint : PlacesEndpoint
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ArtistChartEndpoint" /> class.
        /// </summary>
        public ArtistChartEndpoint(bool showImages, int page, int pageSize) : base(SecurityType.Public, "/places/music/artist/chart")
        {
            // The flag is sent as "1" or "0" rather than the bool's own "True" or "False" text.
            this.Parameters.Add("showImages", showImages ? "1" : "0");
            // Paging values are sent as given, without range checks.
            this.Parameters.Add("page", page.ToString());
            this.Parameters.Add("pageSize", pageSize.ToString());
        }
    }
}
