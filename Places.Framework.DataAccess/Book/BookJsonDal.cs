/*
 * Each method wraps its arguments in an endpoint object, hands that endpoint to a new request
 * typed for a books response, then awaits the request and returns its response document unchanged.
 * The class keeps no state, so calls are independent and may be made in any order.
 */
using System;
using System.Threading.Tasks;
using Places.Framework.DataAccess.Endpoint;
using Places.Framework.DataAccess.Endpoint.Book;
using Places.Framework.Model;
using Places.Framework.Model.Book;

namespace Places.Framework.DataAccess.Book
{
    /// <summary>
    /// No try or catch appears here, so any exception from building or awaiting a request reaches
    /// the caller as is.
    /// </summary>
    public sealed class BookJsonDal : IBookDal
    {
        public async Task<ResponseDocument<BooksResponse>> GetHighlights(int page, int pageSize)
        {
            // Page and page size go to the endpoint unchecked, so zero or negative values are not
            // stopped here.
            var request = new PlacesRequest<BooksResponse>(new HighlightsEndpoint(page, pageSize));
            return await request.GetResponse();
        }

        public async Task<ResponseDocument<BooksResponse>> GetByTags(string tags, OrderField orderField, OrderDirection orderDirection, int page, int pageSize)
        {
            // The tags arrive as one string and are passed on unsplit; ordering and paging are
            // forwarded unchanged.
            var request = new PlacesRequest<BooksResponse>(new GetByTagsEndpoint(tags, orderField, orderDirection, page, pageSize));
            return await request.GetResponse();
        }

        public async Task<ResponseDocument<BooksResponse>> GetBySubject(string subjectId, OrderField orderField, OrderDirection orderDirection, int page, int pageSize)
        {
            var request = new PlacesRequest<BooksResponse>(new GetBySubjectEndpoint(subjectId, orderField, orderDirection, page, pageSize));
            return await request.GetResponse();
        }

        public async Task<ResponseDocument<BooksResponse>> Search(string query, OrderField orderField, OrderDirection orderDirection, int page, int pageSize)
        {
            var request = new PlacesRequest<BooksResponse>(new SearchEndpoint(query, orderField, orderDirection, page, pageSize));
            return await request.GetResponse();
        }

        public async Task<ResponseDocument<BooksResponse>> SearchByTitle(string query, OrderField orderField, OrderDirection orderDirection, int page, int pageSize)
        {
            // Same shape as Search; only the endpoint type differs.
            var request = new PlacesRequest<BooksResponse>(new SearchByTitleEndpoint(query, orderField, orderDirection, page, pageSize));
            return await request.GetResponse();
        }

        public async Task<ResponseDocument<BooksResponse>> SearchByAuthor(string query, OrderField orderField, OrderDirection orderDirection, int page, int pageSize)
        {
            var request = new PlacesRequest<BooksResponse>(new SearchByAuthorEndpoint(query, orderField, orderDirection, page, pageSize));
            return await request.GetResponse();
        }

        public async Task<ResponseDocument<BooksResponse>> GetDetails(string bookId)
        {
            // A single id with no ordering or paging, yet the result uses the same books response
            // type as the list queries.
            var request = new PlacesRequest<BooksResponse>(new DetailEndpoint(bookId));
            return await request.GetResponse();
        }

    }
}
