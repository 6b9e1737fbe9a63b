/*
 * Builds the public personal-radio artist search, sending the query under key q with no paging.
 */
namespace Places.Framework.DataAccess.Endpoint.Radio
{
    public sealed class ArtistSearchEndpoint : PlacesEndpoint
    {
        public ArtistSearchEndpoint(string query)
            : base(SecurityType.Public, "/places/music/personalradio/artist/search")
        {
            Parameters.Add("q", query);
        }
    }
}
