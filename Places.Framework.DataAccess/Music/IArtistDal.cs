/*
 * Declares paged artist search and chart calls, both taking a showImages flag. A paged release
 * lookup by artist id returns a ReleasesResponse instead of an ArtistsResponse.
 */
namespace Places.Framework.DataAccess.Music
{
    using System.Threading.Tasks;
    using Places.Framework.Model;
    using Places.Framework.Model.Music;

    public interface IArtistDal
    {
        Task<ResponseDocument<ArtistsResponse>> Search(string query, bool showImages, int page, int pageSize);
        Task<ResponseDocument<ArtistsResponse>> Chart(bool showImages, int page, int pageSize);
        Task<ResponseDocument<ReleasesResponse>> GetReleases(string artistId, int page, int pageSize);
    }
}
