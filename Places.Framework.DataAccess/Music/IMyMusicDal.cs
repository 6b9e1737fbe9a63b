namespace Places.Framework.DataAccess.Music
{
    using System.Threading.Tasks;
    using Places.Framework.Model;
    using Places.Framework.Model.MyMusic;
    using Places.Framework.Model.Music;

    /// <summary>
    /// Library and playlists of the signed-in user.
    /// </summary>
    public interface IMyMusicDal
    {
        /// <summary>
        /// Both library calls return the music ReleasesResponse, so they share its shape.
        /// </summary>
        Task<ResponseDocument<ReleasesResponse>> LockerUserLibrary(int page, int pageSize);
        Task<ResponseDocument<ReleasesResponse>> LockerUserLibraryByRelease(int page, int pageSize);
        Task<ResponseDocument<PlayListResponse>> UserPlayLists();
        Task<ResponseDocument<PlayListResponse>> UserPlayListDetail(string playlistID);
    }
}
