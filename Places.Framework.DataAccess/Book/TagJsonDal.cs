/*
 * Fetches the book tags by sending a PlacesRequest to a tags endpoint, which takes no paging
 * arguments, and returning its response document.
 */
using System.Threading.Tasks;
using Places.Framework.DataAccess.Endpoint.Book;
using Places.Framework.Model;

namespace Places.Framework.DataAccess.Book
{
    public sealed class TagJsonDal : ITagDal
    {
        public async Task<ResponseDocument<TagsResponse>> GetTags()
        {
            var request = new PlacesRequest<TagsResponse>(new TagsEndpoint());
            return await request.GetResponse();
        }
    }
}
