using Places.Framework.Model;

namespace Places.Framework.DataAccess.Endpoint.Book
{
    /// <summary>
    /// Subjects endpoint wrapper.
    /// </summary>
    public sealed class SubjectsEndpoint : PlacesEndpoint
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SubjectsEndpoint" /> class.
        /// </summary>
        public SubjectsEndpoint(int page, int pageSize) : base(SecurityType.Public, "/places/book/subject/get")
        {
            // Only paging is sent. Values are not validated before they go into the query.
            this.Parameters.Add("page", page.ToString());
            this.Parameters.Add("pageSize", pageSize.ToString());
        }
    }
}
