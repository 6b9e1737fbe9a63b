using Places.Framework.Model;

namespace Places.Framework.DataAccess.Endpoint.Book
{
    /// <summary>
    /// Detail endpoint wrapper.
    /// </summary>
    public sealed class DetailEndpoint : PlacesEndpoint
    {

        /// <summary>
        /// Initializes a new instance of the <see cref="DetailEndpoint"/> class.
        /// </summary>
        public DetailEndpoint(string bookId) : base(SecurityType.Public, "/places/book/detail")
        {
            // Required params
            this.Parameters.Add("id", bookId);
        }
    }
}
