/*
 * Describes the public general book search. The constructor fills Parameters with q, sort and
 * paging values, which ToUri escapes and joins with "&" after the tp-api/1.0/places/book/search
 * path.
 */
using Ixrinor.Foundation.Core.Enumeration;
using Places.Framework.Model;
using Places.Framework.Model.Book;

namespace Places.Framework.DataAccess.Endpoint.Book
{
    /// <summary>
    /// Search endpoint wrapper.
    /// </summary>
    public sealed class SearchEndpoint : PlacesEndpoint
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SearchEndpoint" /> class.
        /// </summary>
        public SearchEndpoint(string query, OrderField orderField, OrderDirection orderDirection, int page, int pageSize) : base(SecurityType.Public, "/places/book/search")
        {
            // The query is stored without validation; an empty string is still sent as q= with
            // nothing after it.
            this.Parameters.Add("q", query);
            this.Parameters.Add("orderBy", orderField.GetStringValue());
            this.Parameters.Add("orderDirection", orderDirection.GetStringValue());
            this.Parameters.Add("page", page.ToString());
            this.Parameters.Add("pageSize", pageSize.ToString());
        }
    }
}
