/*
 * Wraps four music library lookups, one per method. Each method builds a new PlacesRequest around
 * its own endpoint and awaits its response document. No state is kept between calls.
 */
namespace Places.Framework.DataAccess.Music
{
    using System;
    using System.Threading.Tasks;
    using Places.Framework.DataAccess.Endpoint;
    using Places.Framework.DataAccess.Endpoint.Music;
    using Places.Framework.Model;
    using Places.Framework.Model.Music;
    using Places.Framework.Model.MyMusic;

    public sealed class MyMusicJsonDal : IMyMusicDal
    {
        /// <summary>
        /// No range check is made on page or pageSize here; both go straight into the endpoint.
        /// </summary>
        public async Task<ResponseDocument<ReleasesResponse>> LockerUserLibrary(int page, int pageSize)
        {
            PlacesRequest<ReleasesResponse> request = new PlacesRequest<ReleasesResponse>(new LockerUserLibraryEndpoint(page, pageSize));
            return await request.GetResponse();
        }

        /// <summary>
        /// This takes the same paging arguments as LockerUserLibrary and differs only in the
        /// endpoint it targets.
        /// </summary>
        public async Task<ResponseDocument<ReleasesResponse>> LockerUserLibraryByRelease(int page, int pageSize)
        {
            PlacesRequest<ReleasesResponse> request = new PlacesRequest<ReleasesResponse>(new LockerUserLibraryByReleaseEndpoint(page, pageSize));
            return await request.GetResponse();
        }

        public async Task<ResponseDocument<PlayListResponse>> UserPlayLists()
        {
            PlacesRequest<PlayListResponse> request = new PlacesRequest<PlayListResponse>(new UserPlaylistsEndpoint());
            return await request.GetResponse();
        }

        /// <summary>
        /// playlistID is passed on as given, with no null or empty check.
        /// </summary>
        public async Task<ResponseDocument<PlayListResponse>> UserPlayListDetail(string playlistID)
        {
            PlacesRequest<PlayListResponse> request = new PlacesRequest<PlayListResponse>(new UserPlayListDetailEndpoint(playlistID));
            return await request.GetResponse();
        }
    }
}
