/*
 * Builds the public request for the details of one release, sending the given release id as is
 * along with page and page size as text.
 */
namespace Places.Framework.DataAccess.Endpoint.Music
{
    public sealed class ReleaseDetailEndpoint : PlacesEndpoint
    {
        public ReleaseDetailEndpoint(string releaseId, int page, int pageSize)
            : base(SecurityType.Public, "/places/music/release/details")
        {
            Parameters.Add("releaseId", releaseId);
            Parameters.Add("page", page.ToString());
            Parameters.Add("pageSize", pageSize.ToString());
        }
    }
}
