/*
 * Builds a string-to-string map of one video's fields for commercial tracking, choosing which keys
 * to fill from the tracking transaction type.
 */
using System;
using Places.Framework.Model;
using Places.Framework.Model.Video;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Places.Framework.BusinessLogic.Video
{
    public static class GenericVideoExtension
    {
        /// <summary>
        /// Get commercial info for video tracking.
        /// </summary>
        /// <param name="video">Video object</param>
        /// <param name="transactionType">detail or basket_add transaction type</param>
        /// <returns>Video commercial info</returns>
        public static Dictionary<string, string> CommercialTrackInfo(this Model.Video.Video video, TrackingTransactionType transactionType)
        {
            Dictionary<string, string> commercialInfo = new Dictionary<string, string>();

            // Any exception, such as Count() on a null Directors or Prices, stops the filling, and
            // the keys set so far are returned.
            try
            {
                // Only basket_add adds currency and price; other transaction types than basket_add and detail
                // yield an empty dictionary.
                if (transactionType == TrackingTransactionType.basket_add)
                {
                    // The key is set even when there are no directors, with an empty string
                    // instead of a missing entry.
                    commercialInfo[TrackingData.DIRECTOR] = video.Directors.Count() > 0 ? video.Directors.FirstOrDefault() : "";
                    commercialInfo[TrackingData.ID] = video.Id;
                    // Currency and price both come from the first price entry, so the two values
                    // describe the same price.
                    commercialInfo[TrackingData.CURRENCY] = video.Prices.Count() > 0 ? video.Prices.FirstOrDefault().Currency : "";
                    // Invariant culture keeps a dot as the decimal separator, so 3.99 stays "3.99"
                    // under a comma culture.
                    commercialInfo[TrackingData.PRICE] = video.Prices.Count() > 0 ? String.Format(CultureInfo.InvariantCulture, "{0}", video.Prices.FirstOrDefault().Value) : "";
                    commercialInfo[TrackingData.TITLE] = video.Name;
                }
                else if (transactionType == TrackingTransactionType.detail)
                {
                    commercialInfo[TrackingData.DIRECTOR] = video.Directors.Count() > 0 ? video.Directors.FirstOrDefault() : "";
                    commercialInfo[TrackingData.ID] = video.Id;
                    commercialInfo[TrackingData.TITLE] = video.Name;
                }
            }
            catch (Exception)
            { }

            // Never null: at worst an empty dictionary.
            return commercialInfo;
        }
    }
}
