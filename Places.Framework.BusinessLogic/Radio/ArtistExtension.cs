/*
 * Extension methods on an artist hand search, featured listing and track retrieval to a new JSON
 * artist DAL per call. They also build a string dictionary of tracking fields. GetTracks labels
 * each returned track with the artist's name as its station name. CommercialTrackInfo fills
 * entries keyed by TrackingData constants from the artist's id, name and first price.
 */
using Places.Framework.DataAccess.Radio;
using Places.Framework.Model;
using Places.Framework.Model.Radio;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;

namespace Places.Framework.BusinessLogic.Radio
{
    public static class ArtistExtension
    {
        public static async Task<ResponseDocument<ArtistsResponse>> Search(this Artist artist, string query)
        {
            IArtistDal artistDal = new ArtistJsonDal();
            return await artistDal.Search(query);
        }

        /// <summary>
        /// Search and Featured ignore the artist instance and forward their arguments unchanged.
        /// </summary>
        public static async Task<ResponseDocument<ArtistsResponse>> Featured(this Artist artist, int page, int pageSize)
        {

            IArtistDal artistDal = new ArtistJsonDal();
            return await artistDal.Featured(page,pageSize);
        }

        public static async Task<ResponseDocument<TracksResponse>> GetTracks(this Artist artist)
        {
            IArtistDal artistDal = new ArtistJsonDal();
            ResponseDocument<TracksResponse> result = await artistDal.GetTracks(artist.Id);

            // A non-Ok response, or one with null track collections, is returned untouched.
            if (result.Response.Status.Equals(ResponseStatusType.Ok) && result.Response.Tracks != null && result.Response.Tracks.Tracks != null)
            {
                foreach (Track track in result.Response.Tracks.Tracks)
                {
                    // Sets the name on track objects inside the response that is returned, so
                    // callers see the change.
                    track.StationName = artist.Name;
                }
            }

            return result;
        }

        /// <summary>
        /// Only basket_add and detail fill entries; any other type yields an
        /// empty dictionary.
        /// </summary>
        public static Dictionary<string, string> CommercialTrackInfo(this Artist artist, TrackingTransactionType transactionType)
        {
            Dictionary<String, string> trackingInfo = new Dictionary<String, string>();
            try
            {
                if (transactionType == TrackingTransactionType.basket_add)
                {
                    trackingInfo[TrackingData.ID] = artist.Id;
                    trackingInfo[TrackingData.ARTIST_NAME] = artist.Name;
                    // An empty Prices collection gives empty strings for both currency and price,
                    // while a null one throws. The ID and name entries set before it still stay.
                    trackingInfo[TrackingData.CURRENCY] = artist.Prices.Count() > 0 ? artist.Prices.FirstOrDefault().Currency : "";
                    // Invariant culture keeps the formatted price independent of the current
                    // culture, for example 1.5 rather than 1,5.
                    trackingInfo[TrackingData.PRICE] = artist.Prices.Count() > 0 ? String.Format(CultureInfo.InvariantCulture, "{0}", artist.Prices.FirstOrDefault().Value) : "";
                }
                else if (transactionType == TrackingTransactionType.detail)
                {
                    trackingInfo[TrackingData.ID] = artist.Id;
                    trackingInfo[TrackingData.ARTIST_NAME] = artist.Name;
                }
            }
            catch (Exception)
            {

            }
            // If an exception occurred, the entries written before it remain, so a partial
            // dictionary can be returned.
            return trackingInfo;
        }
    }
}
