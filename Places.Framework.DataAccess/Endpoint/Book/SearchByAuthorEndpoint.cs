/*
 * Describes the public book search by author. The query, sort order and paging values stay in
 * Parameters until ToUri escapes them into the query string of an http URI.
 */
using Ixrinor.Foundation.Core.Enumeration;
using Places.Framework.Model;
using Places.Framework.Model.Book;

namespace Places.Framework.DataAccess.Endpoint.Book
{
    /// <summary>
    /// SearchByAuthor endpoint wrapper.
    /// </summary>
    public sealed class SearchByAuthorEndpoint : PlacesEndpoint
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SearchByAuthorEndpoint" /> class.
        /// </summary>
        public SearchByAuthorEndpoint(string query, OrderField orderField, OrderDirection orderDirection, int page, int pageSize) : base(SecurityType.Public, "/places/book/searchbyauthor")
        {
            // The author text goes under the key q, the same key the title and general searches
            // use; ToUri sends a space as %20.
            this.Parameters.Add("q", query);
            this.Parameters.Add("orderBy", orderField.GetStringValue());
            this.Parameters.Add("orderDirection", orderDirection.GetStringValue());
            this.Parameters.Add("page", page.ToString());
            this.Parameters.Add("pageSize", pageSize.ToString());
        }
    }
}
