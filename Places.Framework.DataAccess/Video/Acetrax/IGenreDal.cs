/*
 * Declares one unpaged asynchronous fetch of Acetrax video genres as a GenresResponse document.
 */
namespace Places.Framework.DataAccess.Video.Acetrax
{
    using System.Threading.Tasks;
    using Places.Framework.Model;
    using Places.Framework.Model.Video;

    public interface IGenreDal
    {
        Task<ResponseDocument<GenresResponse>> GetGenres();
    }
}
