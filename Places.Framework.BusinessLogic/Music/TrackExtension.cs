using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Places.Framework.DataAccess;
using Places.Framework.Model;
using Places.Framework.DataAccess.Music;
using Places.Framework.Model.Music;
using System.Globalization;

namespace Places.Framework.BusinessLogic.Music
{
    /// <summary>
    /// Extension hooks for track class to fetch user library music.
    /// </summary>
    public static class TrackExtension
    {
        //For myMusic screen
        /// <summary>
        /// Get userlibrary for myMusic screen
        /// </summary>
        /// <param name="track">track object</param>
        /// <param name="page">page number</param>
        /// <param name="pageSize">page size</param>
        public static async Task<ResponseDocument<ReleasesResponse>> GetUserTracks(this Track track, int page, int pageSize)
        {
            IMyMusicDal myMusicDal = new MyMusicJsonDal();
            ResponseDocument<ReleasesResponse> response = await myMusicDal.LockerUserLibrary(page, pageSize);
            // On any non-success status, the caller gets a new document that carries only the
            // Error status, with none of the data from the original response.
            if (!ResponseStatusType.Ok.Equals(response.Response.Status))
            {
                return new ResponseDocument<ReleasesResponse>
                {
                    Response = new ReleasesResponse
                    {
                        Status = ResponseStatusType.Error
                    }
                };
            }
            return response;
        }

        //For Music Preview
        /// <summary>
        /// Get preview url for song
        /// </summary>
        /// <param name="track">track</param>
        public static async Task<string> GetPreviewUrl(this Track track)
        {
            ITrackDal trackDal = new TrackJsonDal();
            ResponseDocument<UrlResponse> response = await trackDal.GetPreviewUrl(track.Id);
            // The URL is read without checking the response status. It is returned exactly as the
            // response carries it.
            return response.Response.Url;
        }

        /// <summary>
        /// Get streaming url
        /// </summary>
        /// <param name="track">track</param>
        public static async Task<string> GetStreamingUrl(this Track track)
        {
            ITrackDal trackDal = new TrackJsonDal();
            // track.StreamingUrl must be set before calling. A null value throws before any
            // request is made.
            ResponseDocument<UrlResponse> response = await trackDal.GetStreamingUrl(track.Id, track.ReleaseId, track.StreamingUrl.FormatID);
            return response.Response.Url;
        }

        /// <summary>
        /// Get download url
        /// </summary>
        /// <param name="track">track</param>
        public static async Task<string> GetDownloadUrl(this Track track)
        {
            ITrackDal trackDal = new TrackJsonDal();
            // This builds the request from the same streaming format ID as
            // GetStreamingUrl.
            ResponseDocument<UrlResponse> response = await trackDal.GetDownloadUrl(track.Id, track.ReleaseId, track.StreamingUrl.FormatID);
            return response.Response.Url;
        }

        //Commercial
        /// <summary>
        /// Search track
        /// </summary>
        /// <param name="track">track</param>
        /// <param name="query">query string</param>
        /// <param name="page">page number</param>
        /// <param name="pageSize">page size</param>
        public static async Task<ResponseDocument<TracksResponse>> Search(this Track track, string query, int page, int pageSize)
        {
            ITrackDal trackDal = new TrackJsonDal();
            return await trackDal.Search(query, page, pageSize);
        }

        /// <summary>
        /// Get track Price
        /// </summary>
        /// <param name="track">track</param>
        public static async Task<Price> GetPrice(this Track track)
        {
            ITrackDal trackDal = new TrackJsonDal();
            ResponseDocument<TracksResponse> response = await trackDal.GetPrice(track.ReleaseId, track.Id);
            if (ResponseStatusType.Ok.Equals(response.Response.Status))
            {
                // The first price is used only when exactly one track comes back and it has at
                // least one price. Zero or several tracks fall through to the not-on-sale default.
                if (response.Response.Tracks.Tracks.Count.Equals(1) && response.Response.Tracks.Tracks[0].Prices.Count > 0)
                {
                    return response.Response.Tracks.Tracks[0].Prices.First();
                }
            }
            // This default is returned on failure status as well, so callers cannot tell a failed
            // request from a track that is not on sale.
            return new Price
            {
                OnSale = false
            };
        }

        //For commercial aggregates
        public static Dictionary<string, string> CommercialTrackInfo(this Track track, TrackingTransactionType transactionType)
        {
            // Transaction types other than basket_add and detail return this dictionary empty.
            Dictionary<string, string> info = new Dictionary<string, string>();
            // Any exception here is swallowed, and the caller gets whatever keys were written
            // before it. For example, a null Prices makes the currency line throw, leaving only
            // the first four purchase keys.
            try
            {
                if (TrackingTransactionType.basket_add.Equals(transactionType))
                {
                    info[TrackingData.TRACK_ID] = track.Id;
                    info[TrackingData.RELEASE_ID] = track.ReleaseId;
                    info[TrackingData.ITEM_NAME] = track.Name;
                    info[TrackingData.ARTIST_NAME] = track.ArtistName;
                    info[TrackingData.CURRENCY] = track.Prices.Count() > 0 ? track.Prices.FirstOrDefault().Currency : "";
                    // InvariantCulture keeps the decimal point fixed, so a value of 0.99 is always
                    // written "0.99" and never "0,99" on a comma-decimal device. An empty string
                    // stands in when the track has no prices.
                    info[TrackingData.PRICE] = track.Prices.Count() > 0 ? string.Format(CultureInfo.InvariantCulture, "{0}", track.Prices.FirstOrDefault().Value) : "";
                }
                else if (TrackingTransactionType.detail.Equals(transactionType))
                {
                    info[TrackingData.TRACK_ID] = track.Id;
                    info[TrackingData.RELEASE_ID] = track.ReleaseId;
                    info[TrackingData.RELEASE_TITLE] = track.ReleaseTitle;
                    info[TrackingData.TRACK_TITLE] = track.Name;
                    info[TrackingData.ARTIST_NAME] = track.ArtistName;
                }
            }
            catch (Exception)
            {

            }
            return info;
        }
    }
}
