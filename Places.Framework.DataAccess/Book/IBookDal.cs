/*
 * Declares the asynchronous book queries. Each call returns a ResponseDocument that wraps a
 * BooksResponse, so highlights, tag and subject listings, searches and details all share one
 * result shape.
 */
namespace Places.Framework.DataAccess.Book
{
    using System.Threading.Tasks;
    using Places.Framework.Model;
    using Places.Framework.Model.Book;

    public interface IBookDal
    {
        Task<ResponseDocument<BooksResponse>> GetHighlights(int page, int pageSize);
        /// <summary>
        /// The tags argument is a single string. Most calls here take an OrderField and
        /// OrderDirection pair before page and pageSize.
        /// </summary>
        Task<ResponseDocument<BooksResponse>> GetByTags(string tags, OrderField orderField, OrderDirection orderDirection, int page, int pageSize);
        Task<ResponseDocument<BooksResponse>> GetBySubject(string subjectId, OrderField orderField, OrderDirection orderDirection, int page, int pageSize);
        Task<ResponseDocument<BooksResponse>> Search(string query, OrderField orderField, OrderDirection orderDirection, int page, int pageSize);
        Task<ResponseDocument<BooksResponse>> SearchByTitle(string query, OrderField orderField, OrderDirection orderDirection, int page, int pageSize);
        Task<ResponseDocument<BooksResponse>> SearchByAuthor(string query, OrderField orderField, OrderDirection orderDirection, int page, int pageSize);
        /// <summary>
        /// Takes only a book id with no paging, yet still returns the list-shaped BooksResponse.
        /// </summary>
        Task<ResponseDocument<BooksResponse>> GetDetails(string bookId);
    }
}
