/*
 * Implements IGenreDal by building a paged GenresEndpoint, wrapping it in a PlacesRequest typed
 * for GenresResponse, and awaiting its response document.
 */
using System.Threading.Tasks;
using Places.Framework.DataAccess.Endpoint.Video.Viewster;
using Places.Framework.Model;
using Places.Framework.Model.Video;

namespace Places.Framework.DataAccess.Video.Viewster
{
    public sealed class GenreJsonDal : IGenreDal
    {
        public async Task<ResponseDocument<GenresResponse>> GetGenres(int page, int pageSize)
        {
            var request = new PlacesRequest<GenresResponse>(new GenresEndpoint(page, pageSize));
            return await request.GetResponse();
        }
    }
}
