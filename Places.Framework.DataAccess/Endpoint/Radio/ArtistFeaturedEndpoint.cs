/*
 * Builds the public request for featured personal-radio artists, sending only page and page size
 * as text.
 */
namespace Places.Framework.DataAccess.Endpoint.Radio
{
    public sealed class ArtistFeaturedEndpoint : PlacesEndpoint
    {
        public ArtistFeaturedEndpoint(int page, int pageSize)
            : base(SecurityType.Public, "/places/music/personalradio/artist/featured")
        {
            Parameters.Add("page", page.ToString());
            Parameters.Add("pageSize", pageSize.ToString());
        }
    }
}
