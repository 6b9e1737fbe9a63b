using System;
using Places.Framework.Model;
using Places.Framework.Model.Client;
using Places.Framework.Model.Video;
using System.Threading.Tasks;
using Places.Framework.DataAccess.Video.Acetrax;

namespace Places.Framework.BusinessLogic.Video.Acetrax
{
    /// <summary>
    /// Extension methods on Video for search, provider details and the detail page link, all
    /// delegating to the JSON data access layer.
    /// </summary>
    public static class VideoExtension
    {
        /// <summary>
        /// Search video.
        /// </summary>
        /// <param name="video">Video</param>
        /// <param name="query">Query</param>
        /// <param name="offerType">Offer type filter</param>
        /// <param name="orderField">Order field</param>
        /// <param name="orderDirection">Order direction</param>
        /// <param name="page">Page index</param>
        /// <param name="pageSize">Page size</param>
        /// <returns>Response (video list response)</returns>
        public static async Task<ResponseDocument<VideosResponse>> Search(this Model.Video.Video video, string query, OfferType? offerType, OrderField orderField, OrderDirection orderDirection, int page, int pageSize)
        {
            // The video instance is not used; it only serves as the extension receiver.
            IVideoDal videoDal = new VideoJsonDal();

            return await videoDal.Search(query, offerType, orderField, orderDirection, page, pageSize);
        }
        /// <summary>
        /// Get video's acetrax details.
        /// </summary>
        /// <param name="video">Video</param>
        /// <returns>Response (video list response)</returns>
        public static async Task<ResponseDocument<VideosResponse>> GetAcetraxDetails(this Model.Video.Video video)
        {
            IVideoDal videoDal = new VideoJsonDal();

            // Details come back as a list response keyed by the video's own Id.
            return await videoDal.GetDetails(video.Id);
        }
        /// <summary>
        /// Get detail link for wifi player.
        /// </summary>
        /// <param name="video">Video object</param>
        /// <returns>Details uri</returns>
        public static Uri GetAcetraxDetailUri(this Model.Video.Video video)
        {
            // Without an id the link cannot address a video, so the caller gets null instead of a
            // Uri and must check for it.
            if (!String.IsNullOrEmpty(video.Id))
            {
                // Country and locale are read from Settings on every call. Placeholder 5 is the
                // provider name and 6 is the id, inserted without escaping.
                return new Uri(String.Format("http://{0}?place=video&{1}={2}&{3}={4}&oid_hash_arg_name_0=provider&oid_hash_arg_value_0={5}&oid_hash_arg_name_1=id&oid_hash_arg_value_1={6}&oid_hashSplitted=2", "portal.example/promo/detailProxy.do", Settings.CountryParam, Settings.Country, Settings.LocaleParam, Settings.Locale, "acetrax", video.Id));
            }

            return null;
        }
    }
}
