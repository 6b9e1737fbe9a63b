/*
 * Extension methods on Genre that fetch genre lists and videos for a genre through JSON-backed
 * data-access classes. Each call creates its own data-access object, so no state is shared between
 * calls.
 */
using System;
using System.Threading.Tasks;
using Places.Framework.DataAccess.Video.Acetrax;
using Places.Framework.Model;
using Places.Framework.Model.Video;

namespace Places.Framework.BusinessLogic.Video.Acetrax
{
    public static class GenreExtension
    {
        /// <summary>
        /// The genre it is called on is not used; the full genre list is returned.
        /// </summary>
        public static async Task<ResponseDocument<GenresResponse>> GetGenres(this Genre genre)
        {
            IGenreDal genreDal = new GenreJsonDal();
            return await genreDal.GetGenres();
        }

        public async static Task<ResponseDocument<VideosResponse>> GetVideos(this Genre genre,
            OfferType? offerType, OrderField orderField, OrderDirection orderDirection,
            int page, int pageSize)
        {
            IVideoDal videoDal = new VideoJsonDal();
            // Only the genre's Id reaches the query; the offer, ordering and paging arguments pass
            // through unchanged.
            return await videoDal.GetByGenre(genre.Id, offerType, orderField, orderDirection, page, pageSize);
        }
    }
}
