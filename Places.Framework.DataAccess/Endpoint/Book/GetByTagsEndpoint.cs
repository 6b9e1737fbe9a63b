/*
 * Builds the public book-by-tags request: each argument becomes one query parameter, and ToUri
 * turns them into an http URI because the endpoint is Public.
 */
using Ixrinor.Foundation.Core.Enumeration;
using Places.Framework.Model;
using Places.Framework.Model.Book;

namespace Places.Framework.DataAccess.Endpoint.Book
{
    /// <summary>
    /// GetByTags endpoint wrapper.
    /// </summary>
    public sealed class GetByTagsEndpoint : PlacesEndpoint
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GetByTagsEndpoint" /> class.
        /// </summary>
        public GetByTagsEndpoint(string tags, OrderField orderField, OrderDirection orderDirection, int page, int pageSize) : base(SecurityType.Public, "/places/book/getbytags")
        {
            this.Parameters.Add("tags", tags);
            this.Parameters.Add("orderBy", orderField.GetStringValue());
            this.Parameters.Add("orderDirection", orderDirection.GetStringValue());
            // Paging values are written with int.ToString, so page 3 and pageSize 20 appear as
            // page=3 and pageSize=20 in the query.
            this.Parameters.Add("page", page.ToString());
            this.Parameters.Add("pageSize", pageSize.ToString());
        }
    }
}
