using Places.Framework.DataAccess.Endpoint.Video.Acetrax;
using Places.Framework.Model;
using Places.Framework.Model.Video;
using System.Threading.Tasks;

namespace Places.Framework.DataAccess.Video.Acetrax
{
	/// <summary>
    /// Handles the flow of retrieving available genres
    /// </summary>
	public sealed class GenreJsonDal : IGenreDal
	{
        /// <summary>
        /// Method to get the available genres as a Task
        /// </summary>
        /// <returns>List of available genres</returns>
		public async Task<ResponseDocument<GenresResponse>> GetGenres()
		{
            // Genres are fetched fresh on every call; nothing here caches the list.
            var request = new PlacesRequest<GenresResponse>(new GenresEndpoint());
			return await request.GetResponse();
		}
	}
}
