using Places.Framework.Model;

namespace Places.Framework.DataAccess.Endpoint.Book
{
    /// <summary>
    /// Tags endpoint wrapper.
    /// </summary>
    public sealed class TagsEndpoint : PlacesEndpoint
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TagsEndpoint"/> class.
        /// </summary>
        public TagsEndpoint() : base(SecurityType.Public, "/places/book/tags")
        {
        }
    }
}
