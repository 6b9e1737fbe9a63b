/*
 * Declares Acetrax toplist calls: an unpaged list of toplists, and a paged list of videos for one
 * toplist id.
 */
namespace Places.Framework.DataAccess.Video.Acetrax
{
    using System.Threading.Tasks;
    using Places.Framework.Model;
    using Places.Framework.Model.Video;

    public interface IToplistDal
    {
        Task<ResponseDocument<ToplistsResponse>> GetToplists();
        Task<ResponseDocument<VideosResponse>> GetToplist(string toplistId, int page, int pageSize);
    }
}
