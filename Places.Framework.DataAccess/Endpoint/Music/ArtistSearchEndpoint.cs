using Foundation = Ixrinor.Foundation.Core;

using Places.Framework.Model.Music;

namespace Places.Framework.DataAccess.Endpoint.Music
{
    /// <summary>
    /// Search Artist endpoint wrapper.
    /// </summary>
    public sealed class ArtistSearchEndpoint : PlacesEndpoint
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ArtistSearchEndpoint" /> class.
        /// </summary>
        public ArtistSearchEndpoint(string query, bool showImages, int page, int pageSize) : base(SecurityType.Public, "/places/music/artist/search")
        {
            // Required params
            this.Parameters.Add("q", query);

            // Optional params
            this.Parameters.Add("showImages", showImages ? "1" : "0");
            // Paging is always included, even though the parameters are marked optional.
            this.Parameters.Add("page", page.ToString());
            // The page size is sent unchecked.
            this.Parameters.Add("pageSize", pageSize.ToString());
        }
    }
}
