/*
 * Gives a station featured and genre listings, track lookup and an analytics map. The three
 * lookups each create a new StationJsonDal per call and await it. Featured and genre results come
 * back unchanged. Track results get this station's name stamped on each track. CommercialTrackInfo
 * reads only the station's Id, Name and Prices and never touches the data layer.
 */
namespace Places.Framework.BusinessLogic.Radio
{
    using Places.Framework.DataAccess.Radio;
    using Places.Framework.Model;
    using Places.Framework.Model.Radio;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Threading.Tasks;

    public static class StationExtension
    {
        public static async Task<ResponseDocument<StationsResponse>> GetBroadcastFeatured(this Station station)
        {
            IStationDal stationDal = new StationJsonDal();
            return await stationDal.GetBroadcastFeatured();
        }

        public static async Task<ResponseDocument<StationsResponse>> GetByGenre(this Station station, string genre)
        {
            IStationDal stationDal = new StationJsonDal();
            return await stationDal.GetByGenre(genre);
        }

        public static async Task<ResponseDocument<TracksResponse>> GetTracks(this Station station)
        {
            IStationDal stationDal = new StationJsonDal();
            ResponseDocument<TracksResponse> tracksResponse = await stationDal.GetTracks(station.Id);

            // Tracks are stamped only when the status is Ok and both the Tracks wrapper and its
            // inner list are non-null; any other response is returned untouched.
            if (tracksResponse.Response.Status.Equals(ResponseStatusType.Ok) && tracksResponse.Response.Tracks != null && tracksResponse.Response.Tracks.Tracks != null)
            {
                foreach (Track track in tracksResponse.Response.Tracks.Tracks)
                {
                    // Overwrites whatever StationName the data layer supplied with this station's
                    // Name.
                    track.StationName = station.Name;
                }
            }

            return tracksResponse;
        }

        /// <summary>
        /// Builds the analytics map for a station: basket_add adds currency and price to the id
        /// and name that detail also records; any other type yields an empty map.
        /// </summary>
        public static Dictionary<string, string> CommercialTrackInfo(this Station station, TrackingTransactionType transactionType)
        {
            Dictionary<string, string> trackInfo = new Dictionary<string, string>();

            // Any exception, such as Count() on a null Prices, leaves the keys written so far in
            // the map, and the map is still returned.
            try
            {
                if (transactionType == TrackingTransactionType.basket_add)
                {
                    trackInfo[TrackingData.ID] = station.Id;
                    trackInfo[TrackingData.ARTIST_NAME] = station.Name;
                    // Only the first price is used; with no prices, both currency and price become
                    // empty strings.
                    trackInfo[TrackingData.CURRENCY] = station.Prices.Count() > 0 ? station.Prices.FirstOrDefault().Currency : "";
                    // If Value is numeric, InvariantCulture keeps the current culture out of the
                    // text, so 1.5 is written "1.5" rather than "1,5".
                    trackInfo[TrackingData.PRICE] = station.Prices.Count() > 0 ? string.Format(CultureInfo.InvariantCulture, "{0}", station.Prices.FirstOrDefault().Value) : "";
                }
                else if (transactionType == TrackingTransactionType.detail)
                {
                    trackInfo[TrackingData.ID] = station.Id;
                    trackInfo[TrackingData.ARTIST_NAME] = station.Name;
                }
            }
            catch (Exception)
            {

            }

            return trackInfo;
        }
    }
}
