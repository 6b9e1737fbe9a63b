/*
 * Extension methods on Genre that load genre, subgenre and track data through a new GenreJsonDal
 * created on each call, and build tracking data as a string dictionary. GetTracks returns the data
 * layer's response after setting each track's station name to the genre name. CommercialTrackInfo
 * picks its keys by transaction type.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Places.Framework.DataAccess.Radio;
using Places.Framework.Model;
using Places.Framework.Model.Radio;

namespace Places.Framework.BusinessLogic.Radio
{
    public static class GenreExtension
    {
        public static async Task<ResponseDocument<GenresResponse>> Get(this Genre genre)
        {
            IGenreDal dal = new GenreJsonDal();
            return await dal.Get();            
        }

        public static async Task<ResponseDocument<SubgenresResponse>> GetSubgenres(this Genre genre)
        {
            IGenreDal dal = new GenreJsonDal();
            // Subgenres are looked up by the genre's Id.
            return await dal.GetSubgenres(genre.Id);
        }

        public static async Task<ResponseDocument<TracksResponse>> GetTracks(this Genre genre)
        {
            IGenreDal dal = new GenreJsonDal();
            // Tracks are looked up by the genre's Name.
            ResponseDocument<TracksResponse> result = await dal.GetTracks(genre.Name);

            // A response that is not Ok, or has no track list, is returned unchanged.
            if (ResponseStatusType.Ok.Equals(result.Response.Status) && result.Response.Tracks != null && result.Response.Tracks.Tracks != null)
            {
                foreach (Track track in result.Response.Tracks.Tracks)
                {
                    track.StationName = genre.Name;
                }
            }

            return result;
        }

        public static Dictionary<string, string> CommercialTrackInfo(this Genre genre, TrackingTransactionType transactionType)
        {
            Dictionary<string, string> trackInfo = new Dictionary<string, string>();

            // Any exception, such as a null Prices, is swallowed, and the keys set before it stay
            // in the result.
            try
            {
                if (TrackingTransactionType.basket_add == transactionType)
                {
                    trackInfo[TrackingData.ID] = genre.Id;
                    trackInfo[TrackingData.ARTIST_NAME] = genre.Name;
                    // Currency and price come from the first price only. With no prices, both are
                    // empty strings.
                    trackInfo[TrackingData.CURRENCY] = genre.Prices.Count() > 0 ? genre.Prices.FirstOrDefault().Currency : "";
                    // The invariant culture keeps the price text independent of the current
                    // thread's culture.
                    trackInfo[TrackingData.PRICE] = genre.Prices.Count() > 0 ? String.Format(CultureInfo.InvariantCulture, "{0}", genre.Prices.FirstOrDefault().Value) : "";
                }
                else if (TrackingTransactionType.detail == transactionType)
                {
                    // A detail transaction records only the id and name, with no currency or
                    // price.
                    trackInfo[TrackingData.ID] = genre.Id;
                    trackInfo[TrackingData.ARTIST_NAME] = genre.Name;
                }

            }
            catch (Exception)
            {
            }

            // Transaction types other than basket_add and detail yield an empty dictionary.
            return trackInfo;
        }
    }
}
