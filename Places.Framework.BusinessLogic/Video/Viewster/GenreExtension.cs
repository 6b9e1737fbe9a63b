using System;
using Places.Framework.DataAccess.Video.Viewster;
using Places.Framework.Model;
using Places.Framework.Model.Video;
using System.Threading.Tasks;

namespace Places.Framework.BusinessLogic.Video.Viewster
{
    /// <summary>
    /// Extension methods on Genre that delegate to the JSON data access layer.
    /// </summary>
    public static class GenreExtension
    {
        /// <summary>
        /// Get genres
        /// </summary>
        /// <param name="genre">Genre</param>
        /// <param name="page">Page index</param>
        /// <param name="pageSize">Page size</param>
        /// <returns>Response (genres response)</returns>
        public static async Task<ResponseDocument<GenresResponse>> GetGenres(this Genre genre, int page, int pageSize)
        {
            // The genre instance is not read; genres are paged by page and pageSize alone.
            IGenreDal genreDal = new GenreJsonDal();

            return await genreDal.GetGenres(page, pageSize);
        }
        /// <summary>
        /// Get videos by genre
        /// </summary>
        /// <param name="genre">Genre</param>
        /// <param name="page">Page index</param>
        /// <param name="pageSize">Page size</param>
        /// <returns>Response (videos response)</returns>
        public static async Task<ResponseDocument<VideosResponse>> GetVideos(this Genre genre, int page, int pageSize)
        {
            IVideoDal videoDal = new VideoJsonDal();

            // Throws NullReferenceException if genre is null, since Id is read before the call.
            return await videoDal.GetByGenre(genre.Id, page, pageSize);
        }
    }
}
