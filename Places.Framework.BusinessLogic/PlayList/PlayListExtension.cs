/*
 * Extension methods on a music playlist fetch a user's playlists and one playlist's detail through
 * a newly created JSON music DAL. On success they return the DAL's own response document, and
 * otherwise a fresh document whose only content is Error status. The detail call runs two DAL
 * requests at once, a playlist detail and a locker library page. It then rebuilds the first
 * playlist's tracks from library tracks whose ids the playlist lists. Only the detail call reads
 * the extended instance, for its Id.
 */
using Places.Framework.BusinessLogic.PlayList;
using Places.Framework.DataAccess.Music;
using Places.Framework.Model;
using Places.Framework.Model.MyMusic;
using Places.Framework.Model.Music;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Places.Framework.BusinessLogic.PlayList
{
    public static class PlayListExtension
    {
        public static async Task<ResponseDocument<PlayListResponse>> GetUserPlayLists(this Model.MyMusic.PlayList playlist)
        {
            IMyMusicDal myMusicDal = new MyMusicJsonDal();
            var response = await myMusicDal.UserPlayLists();

            // Any non-Ok status is replaced by a bare Error document, so nothing else from the DAL
            // response is passed on.
            if(response.Response.Status.Equals(ResponseStatusType.Ok))
                return response;

            return new ResponseDocument<PlayListResponse>()
            {
                Response = new PlayListResponse() { Status = ResponseStatusType.Error }
            };
        }

        public static async Task<ResponseDocument<PlayListResponse>> GetUserPlayListDetail(this Model.MyMusic.PlayList playlist)
        {
            IMyMusicDal myMusicDal = new MyMusicJsonDal();

            var playListTask = myMusicDal.UserPlayListDetail(playlist.Id);
            // Playlist tracks missing from this library result are dropped below, because the
            // filter keeps only library tracks.
            var lockerTask = myMusicDal.LockerUserLibrary(1, 500);

            // Both tasks were started before this await, so they run concurrently, and the Result
            // reads below cannot block.
            await Task.WhenAll(playListTask, lockerTask);

            // Passes only when both calls succeeded, since both results are read below.
            if (playListTask.Result.Response.Status == ResponseStatusType.Ok && lockerTask.Result.Response.Status == ResponseStatusType.Ok)
            {
                // A detail response with no playlists falls through to the Error document.
                if (playListTask.Result.Response.PlayLists.PlayLists.Count() > 0)
                {
                    var firstPlayList = playListTask.Result.Response.PlayLists.PlayLists.First();

                    var tracksOfPlaylist = firstPlayList.Tracks;

                    var tracksOfPlayListIDs = tracksOfPlaylist.Select(track => track.Id).ToList();

                    // The result follows library order, not playlist order, and a track id listed
                    // twice in the playlist still yields one entry per matching library track.
                    List<Track> tracks = lockerTask.Result.Response.Tracks.Tracks.Where(track => tracksOfPlayListIDs.Contains(track.Id)).ToList();

                    // This mutates the DAL's response in place; it is the same object as
                    // firstPlayList.
                    playListTask.Result.Response.PlayLists.PlayLists.First().Tracks = tracks;

                    return playListTask.Result;
                }
            }

            return new ResponseDocument<PlayListResponse>()
            {
                Response = new PlayListResponse() { Status = ResponseStatusType.Error }
            };

        }
    }
}
