/*
 * Builds the public request for new releases matching the given tags string, which is sent
 * unchanged, with page and page size as text.
 */
namespace Places.Framework.DataAccess.Endpoint.Music
{
    public sealed class ReleaseNewByTagEndpoint : PlacesEndpoint
    {
        public ReleaseNewByTagEndpoint(string tags, int page, int pageSize)
            : base(SecurityType.Public, "/places/music/release/new/bytag")
        {
            Parameters.Add("tags", tags);
            Parameters.Add("page", page.ToString());
            Parameters.Add("pageSize", pageSize.ToString());
        }
    }
}
