namespace Places.Framework.DataAccess.Music
{
    using System.Threading.Tasks;
    using Places.Framework.Model;
    using Places.Framework.Model.MyMusic;
    using GetTracksResponse = Places.Framework.Model.Music.ReleasesResponse;

    /// <summary>
    /// Library and playlists of the signed-in user.
    /// </summary>
    public interface IMyMusicDal
    {
        /// <summary>
        /// GetTracksResponse is an alias of the music ReleasesResponse, so both library calls share
        /// its shape.
        /// </summary>
        Task<ResponseDocument<GetTracksResponse>> LockerUserLibrary(int page, int pageSize);
        Task<ResponseDocument<GetTracksResponse>> LockerUserLibraryByRelease(int page, int pageSize);
        Task<ResponseDocument<PlayListResponse>> UserPlayLists();
        Task<ResponseDocument<PlayListResponse>> UserPlayListDetail(string playlistID);
    }
}
