/*
 * Mirrors the genre calls from the mood side: moods overall or by genre, and tracks for one mood
 * or for all moods of a genre.
 */
namespace Places.Framework.DataAccess.Radio
{
    using System.Threading.Tasks;
    using Places.Framework.Model;
    using Places.Framework.Model.Radio;

    public interface IMoodDal
    {
        Task<ResponseDocument<MoodsResponse>> Get();
        Task<ResponseDocument<MoodsResponse>> Get(string genre);
        Task<ResponseDocument<TracksResponse>> GetTracks(string mood);
        Task<ResponseDocument<TracksResponse>> GetAllMoodsTracks(string genre);
    }
}
