/*
 * Declares radio station calls. Featured broadcast stations and stations by genre come back as
 * StationsResponse, and tracks for one station id come back as TracksResponse.
 */
namespace Places.Framework.DataAccess.Radio
{
    using System.Threading.Tasks;
    using Places.Framework.Model;
    using Places.Framework.Model.Radio;

    public interface IStationDal
    {
        Task<ResponseDocument<StationsResponse>> GetBroadcastFeatured();
        Task<ResponseDocument<StationsResponse>> GetByGenre(string genre);
        Task<ResponseDocument<TracksResponse>> GetTracks(string stationId);
    }
}
