/*
 * Loads a subgenre's tracks through a new GenreJsonDal keyed by the subgenre's Id. When the status
 * is Ok and the track list is non-null, it overwrites every track's StationName with the
 * subgenre's Name. Either way it returns the same response.
 */
namespace Places.Framework.BusinessLogic.Radio
{
    using Places.Framework.DataAccess.Radio;
    using Places.Framework.Model;
    using Places.Framework.Model.Radio;
    using System.Threading.Tasks;

    public static class SubgenreExtension
    {
        public static async Task<ResponseDocument<TracksResponse>> GetTracks(this Subgenre subgenre)
        {
            IGenreDal genreDal = new GenreJsonDal();
            ResponseDocument<TracksResponse> tracksResponse = await genreDal.GetSubgenresTracks(subgenre.Id);

            if (tracksResponse.Response.Status.Equals(ResponseStatusType.Ok) && tracksResponse.Response.Tracks != null && tracksResponse.Response.Tracks.Tracks != null)
            {
                foreach (Track track in tracksResponse.Response.Tracks.Tracks)
                {
                    track.StationName = subgenre.Name;
                }
            }

            return tracksResponse;
        }
    }
}
