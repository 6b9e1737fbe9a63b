/*
 * Builds the public request for top releases matching the given tags string, sent unchanged, with
 * page and page size as text.
 */
namespace Places.Framework.DataAccess.Endpoint.Music
{
    public sealed class ReleaseTopByTagEndpoint : PlacesEndpoint
    {
        public ReleaseTopByTagEndpoint(string tags, int page, int pageSize)
            : base(SecurityType.Public, "/places/music/release/top/bytag")
        {
            Parameters.Add("tags", tags);
            Parameters.Add("page", page.ToString());
            Parameters.Add("pageSize", pageSize.ToString());
        }
    }
}
