using Foundation = Ixrinor.Foundation.Core;

using Places.Framework.Model.Music;

namespace Places.Framework.DataAccess.Endpoint.Music
{
    /// <summary>
    /// Get List of Releases by Tag endpoint wrapper.
    /// </summary>
    public sealed class ReleaseByTagEndpoint : PlacesEndpoint
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ReleaseByTagEndpoint" /> class.
        /// </summary>
        public ReleaseByTagEndpoint(string tag, int page, int pageSize) : base(SecurityType.Public, "/places/music/release/bytag")
        {
            // Required params
            this.Parameters.Add("tag", tag);

            // Optional params
            this.Parameters.Add("page", page.ToString());
            // Paging is always sent, even though the parameters are marked optional. Only the tag
            // is required.
            this.Parameters.Add("pageSize", pageSize.ToString());
        }
    }
}
