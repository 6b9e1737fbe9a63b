/*
 * Declares radio genre calls: genres overall or filtered by mood, subgenres of a genre, and tracks
 * for a genre or a subgenre.
 */
namespace Places.Framework.DataAccess.Radio
{
    using System.Threading.Tasks;
    using Places.Framework.Model;
    using Places.Framework.Model.Radio;

    public interface IGenreDal
    {
        Task<ResponseDocument<GenresResponse>> Get();
        /// <summary>
        /// This Get overload narrows the genre list by a mood string.
        /// </summary>
        Task<ResponseDocument<GenresResponse>> Get(string mood);
        Task<ResponseDocument<SubgenresResponse>> GetSubgenres(string genreId);
        Task<ResponseDocument<TracksResponse>> GetTracks(string genre);
        Task<ResponseDocument<TracksResponse>> GetSubgenresTracks(string subgenreId);
    }
}
