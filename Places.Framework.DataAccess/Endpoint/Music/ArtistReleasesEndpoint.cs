using Foundation = Ixrinor.Foundation.Core;

using Places.Framework.Model.Music;

namespace Places.Framework.DataAccess.Endpoint.Music
{
    /// <summary>
    /// Get List of Releases by Artist endpoint wrapper.
    /// </summary>
    public sealed class ArtistReleasesEndpoint : PlacesEndpoint
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ArtistReleasesEndpoint" /> class.
        /// </summary>
        public ArtistReleasesEndpoint(string artistId, int page, int pageSize) : base(SecurityType.Public, "/places/music/artist/releases")
        {
            // Required params
            this.Parameters.Add("artistId", artistId);

            // Optional params
            this.Parameters.Add("page", page.ToString());
            // Paging is always sent, even though the parameters are marked optional, because the
            // int arguments cannot be omitted.
            this.Parameters.Add("pageSize", pageSize.ToString());
        }
    }
}
