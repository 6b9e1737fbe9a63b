/*
 * Declares radio artist calls. Search and paged featured lists return ArtistsResponse, and a track
 * fetch by artist id returns TracksResponse.
 */
namespace Places.Framework.DataAccess.Radio
{
    using System.Threading.Tasks;
    using Places.Framework.Model;
    using Places.Framework.Model.Radio;

    public interface IArtistDal
    {
        /// <summary>
        /// Search takes no page or pageSize, unlike Featured.
        /// </summary>
        Task<ResponseDocument<ArtistsResponse>> Search(string query);
        Task<ResponseDocument<ArtistsResponse>> Featured(int page, int pageSize);
        Task<ResponseDocument<TracksResponse>> GetTracks(string artistId);
    }
}
