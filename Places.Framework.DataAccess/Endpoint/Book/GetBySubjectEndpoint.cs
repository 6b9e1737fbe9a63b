/*
 * Describes a public book lookup by subject. The constructor stores five query parameters, which
 * PlacesEndpoint.ToUri later escapes and joins under the tp-api/1.0 path, over http because the
 * security type is Public.
 */
using Ixrinor.Foundation.Core.Enumeration;
using Places.Framework.Model;
using Places.Framework.Model.Book;

namespace Places.Framework.DataAccess.Endpoint.Book
{
    /// <summary>
    /// GetBySubject endpoint wrapper.
    /// </summary>
    public sealed class GetBySubjectEndpoint : PlacesEndpoint
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GetBySubjectEndpoint" /> class.
        /// </summary>
        public GetBySubjectEndpoint(string subjectId, OrderField orderField, OrderDirection orderDirection, int page, int pageSize) : base(SecurityType.Public, "/places/book/getbysubject")
        {
            // A null subjectId is stored as is and makes ToUri throw, because Uri.EscapeDataString
            // rejects null.
            this.Parameters.Add("subjectId", subjectId);
            this.Parameters.Add("orderBy", orderField.GetStringValue());
            this.Parameters.Add("orderDirection", orderDirection.GetStringValue());
            this.Parameters.Add("page", page.ToString());
            this.Parameters.Add("pageSize", pageSize.ToString());
        }
    }
}
