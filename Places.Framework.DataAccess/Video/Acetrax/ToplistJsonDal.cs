using Places.Framework.DataAccess.Endpoint.Video.Acetrax;
using Places.Framework.Model;
using Places.Framework.Model.Video;
using System;
using System.Threading.Tasks;

namespace Places.Framework.DataAccess.Video.Acetrax
{
	/// <summary>
	/// Handles the flow of retrieving toplists and their contents
	/// </summary>
	public sealed class ToplistJsonDal : IToplistDal
	{
        /// <summary>
        /// Method to get the available toplists
        /// </summary>
        /// <returns>List of available toplists</returns>
		public async Task<ResponseDocument<ToplistsResponse>> GetToplists()
		{
            // This returns only the toplist definitions; the videos in each one come from
            // GetToplist with its id.
            var request = new PlacesRequest<ToplistsResponse>(new ToplistsEndpoint());
			return await request.GetResponse();
		}

        /// <summary>
        /// Method to get a given top list
        /// </summary>
        /// <param name="toplistId">Id of the toplist</param>
        /// <param name="page">Current page</param>
        /// <param name="pageSize">Page size</param>
        /// <returns>Toplist list of videos</returns>
		public async Task<ResponseDocument<VideosResponse>> GetToplist(string toplistId, int page, int pageSize)
		{
            // Page and page size go to the endpoint unvalidated, so a caller walking the list page
            // by page owns the bounds and stopping on an empty page.
            var request = new PlacesRequest<VideosResponse>(new ToplistEndpoint(toplistId, page, pageSize));
			return await request.GetResponse();
		}
	}
}
