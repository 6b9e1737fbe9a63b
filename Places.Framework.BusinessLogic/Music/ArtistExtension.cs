/*
 * Extension methods on Artist that forward artist search, chart listing and release lookup to a
 * new ArtistJsonDal used through IArtistDal, returning its paged response documents unchanged.
 * Each call creates its own DAL, so no state is shared between calls. Search and Chart ignore the
 * artist instance.
 */
using System;
using System.Threading.Tasks;
using Places.Framework.Model;
using Places.Framework.Model.Music;
using Places.Framework.DataAccess.Music;

namespace Places.Framework.BusinessLogic.Music
{
    public static class ArtistExtension
    {
        #region Search
        public static async Task<ResponseDocument<ArtistsResponse>> Search(this Artist artist, string query, bool showImages, int page, int pageSize)
        {
            IArtistDal dal = new ArtistJsonDal();

            return await dal.Search(query, showImages, page, pageSize);
        }
        #endregion

        #region Chart
        public static async Task<ResponseDocument<ArtistsResponse>> Chart(this Artist artist, bool showImages, int page, int pageSize)
        {
            IArtistDal dal = new ArtistJsonDal();

            return await dal.Chart(showImages, page, pageSize);
        }
        #endregion

        #region GetReleases
        public static async Task<ResponseDocument<ReleasesResponse>> GetReleases(this Artist artist, int page, int pageSize)
        {
            IArtistDal dal = new ArtistJsonDal();

            // Only this method reads the artist, so calling it on a null Artist throws
            // NullReferenceException here.
            return await dal.GetReleases(artist.Id, page, pageSize);
        }
        #endregion
    }
}
