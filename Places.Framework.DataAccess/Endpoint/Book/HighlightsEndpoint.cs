using Places.Framework.Model;

namespace Places.Framework.DataAccess.Endpoint.Book
{
    /// <summary>
    /// Highlights endpoint wrapper.
    /// </summary>
    public sealed class HighlightsEndpoint : PlacesEndpoint
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HighlightsEndpoint" /> class.
        /// </summary>
        public HighlightsEndpoint(int page, int pageSize) : base(SecurityType.Public, "/places/book/highlights")
        {
            // Only paging is sent here. Zero or negative values go to the service unchecked.
            this.Parameters.Add("page", page.ToString());
            this.Parameters.Add("pageSize", pageSize.ToString());
        }
    }
}
