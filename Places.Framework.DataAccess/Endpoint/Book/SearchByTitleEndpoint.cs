/*
 * Describes the public book search by title, sending the title text as q with sort field,
 * direction and paging, all turned into an http query by ToUri.
 */
using Ixrinor.Foundation.Core.Enumeration;
using Places.Framework.Model;
using Places.Framework.Model.Book;

namespace Places.Framework.DataAccess.Endpoint.Book
{
    /// <summary>
    /// SearchByTitle endpoint wrapper.
    /// </summary>
    public sealed class SearchByTitleEndpoint : PlacesEndpoint
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SearchByTitleEndpoint" /> class.
        /// </summary>
        public SearchByTitleEndpoint(string query, OrderField orderField, OrderDirection orderDirection, int page, int pageSize) : base(SecurityType.Public, "/places/book/searchbytitle")
        {
            this.Parameters.Add("q", query);
            this.Parameters.Add("orderBy", orderField.GetStringValue());
            this.Parameters.Add("orderDirection", orderDirection.GetStringValue());
            this.Parameters.Add("page", page.ToString());
            // Each key is added once; Dictionary.Add would throw on a repeated key, while ToUri
            // sets its own userlanguage entry through the indexer.
            this.Parameters.Add("pageSize", pageSize.ToString());
        }
    }
}
