using Places.Framework.DataAccess.Video.Acetrax;
using Places.Framework.Model;
using Places.Framework.Model.Video;
using System.Threading.Tasks;
namespace Places.Framework.BusinessLogic.Video.Acetrax
{
    /// <summary>
    /// Extension methods on Toplist that delegate to the JSON data access layer; the receiver only
    /// supplies the id for GetVideos.
    /// </summary>
    public static class ToplistExtension
    {
        /// <summary>
        /// Get toplist from dal.
        /// </summary>
        /// <param name="toplist">Toplist</param>
        /// <returns>Response (toplist response)</returns>
        public static async Task<ResponseDocument<ToplistsResponse>> GetToplists(this Toplist toplist)
        {
            // A new data access object is created per call; the toplist instance itself is not
            // read here.
            IToplistDal toplistDal = new ToplistJsonDal();

            return await toplistDal.GetToplists();
        }
        /// <summary>
        /// Get videos by toplist
        /// </summary>
        /// <param name="toplist">Toplist</param>
        /// <param name="page">Page index</param>
        /// <param name="pageSize">Page size</param>
        /// <returns>Response (videos response)</returns>
        public static async Task<ResponseDocument<VideosResponse>> GetVideos(this Toplist toplist, int page, int pageSize)
        {
            IToplistDal toplistDal = new ToplistJsonDal();

            // Throws NullReferenceException if toplist is null, since Id is read before the call.
            return await toplistDal.GetToplist(toplist.Id, page, pageSize);
        }
    }
}
