/*
 * Builds the public request for one toplist's entries on the highlights path, sending the toplist
 * id under key toplist with paging as text.
 */
namespace Places.Framework.DataAccess.Endpoint.Video.Acetrax
{
    public sealed class ToplistEndpoint : PlacesEndpoint
    {
        public ToplistEndpoint(string toplistId, int page, int pageSize) : base(SecurityType.Public, "/places/video/acetrax/highlights")
        {
            Parameters.Add("toplist", toplistId);
            Parameters.Add("page", page.ToString());
            Parameters.Add("pageSize", pageSize.ToString());
        }
    }
}
