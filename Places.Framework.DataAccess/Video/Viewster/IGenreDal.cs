/*
 * Declares a paged asynchronous fetch of Viewster video genres, unlike the unpaged Acetrax genre
 * call.
 */
namespace Places.Framework.DataAccess.Video.Viewster
{
    using System.Threading.Tasks;
    using Places.Framework.Model;
    using Places.Framework.Model.Video;

    public interface IGenreDal
    {
        Task<ResponseDocument<GenresResponse>> GetGenres(int page, int pageSize);
    }
}
