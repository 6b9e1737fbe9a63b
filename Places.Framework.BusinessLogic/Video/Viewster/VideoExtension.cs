/*
 * Extension methods on the video model that call the Viewster video data layer. Each method
 * creates a new VideoJsonDal behind IVideoDal and awaits one call on it; no state is shared
 * between calls. Most methods pass paging or the video's Id straight through, while
 * GetStreamingUrl first checks price, language and rent options before it asks for a URL.
 * GetViewsterDetailUri makes no data-layer call and builds a detail link from Settings and the
 * video's Id.
 */
using System;
using System.Linq;
using Places.Framework.BusinessLogic.Video.Viewster;
using Places.Framework.DataAccess.Endpoint.Video.Viewster;
using Places.Framework.DataAccess.Video.Viewster;
using Places.Framework.Model;
using Places.Framework.Model.Client;
using Places.Framework.Model.Video;

namespace Places.Framework.BusinessLogic.Video.Viewster
{
    public static class VideoExtension
    {
        /// <summary>
        /// Passes page and pageSize through unchanged and returns the data layer's response
        /// document as it comes back.
        /// </summary>
        public static async System.Threading.Tasks.Task<ResponseDocument<VideosResponse>> GetTopOfWeek(
            this Model.Video.Video video, int page, int pageSize)
        {
            IVideoDal videoDal = new VideoJsonDal();
            return await videoDal.GetTopOfWeek(page, pageSize);
        }

        public static async System.Threading.Tasks.Task<ResponseDocument<VideosResponse>> GetFree(
            this Model.Video.Video video, int page, int pageSize)
        {
            IVideoDal videoDal = new VideoJsonDal();
            return await videoDal.GetFree(page, pageSize);
        }

        public static async System.Threading.Tasks.Task<ResponseDocument<VideosResponse>> GetHighlights(this Model.Video.Video video,
           int page, int pageSize)
        {
            IVideoDal videoDal = new VideoJsonDal();
            return await videoDal.GetHighlights(page, pageSize);
        }

        public static async System.Threading.Tasks.Task<ResponseDocument<VideosResponse>> Search(this Model.Video.Video video, string query,
            int page, int pageSize)
        {
            IVideoDal videoDal = new VideoJsonDal();
            return await videoDal.Search(query, page, pageSize);
        }

        /// <summary>
        /// Unlike the list methods above, this one uses the receiver's Id to choose which video the
        /// similar results relate to.
        /// </summary>
        public static async System.Threading.Tasks.Task<ResponseDocument<VideosResponse>> GetSimilar(this Model.Video.Video video,
            int page, int pageSize)
        {
            IVideoDal videoDal = new VideoJsonDal();
            return await videoDal.GetSimilar(video.Id, page, pageSize);
        }

        public static async System.Threading.Tasks.Task<ResponseDocument<VideosResponse>> GetViewsterDetails(this Model.Video.Video video)
        {
            IVideoDal videoDal = new VideoJsonDal();
            return await videoDal.GetDetails(video.Id);
        }

        /// <summary>
        /// Returns null unless every check passes and the data layer answers with exactly one
        /// video.
        /// </summary>
        public static async System.Threading.Tasks.Task<string> GetStreamingUrl(this Model.Video.Video video, string language)
        {
            IVideoDal videoDal = new VideoJsonDal();

            // Requires at least one price whose first entry is above zero, and the requested
            // language among the video's languages. For example, a first price of 0 skips the
            // lookup and ends in the final null return.
            if (video.Prices.Count > 0 && video.Prices[0].Value > 0 &&
                video.Languages.Count(videoLanguage => videoLanguage.Equals(language)) > 0)
            {
                // Stays null when neither rent option occurs exactly once, which makes the method
                // return before any data-layer call.
                StreamingUrlType? streamingUrlType = null; 
                if (video.RentOptions.Count(rentOption => rentOption.Equals(RentType.Free)) == 1)
                {
                    streamingUrlType = StreamingUrlType.Free;
                }
                
                // When both rent options are present, Advertised wins because it is checked
                // second and overwrites Free. An option counts only if it occurs exactly
                // once; a duplicated option is ignored.
                if (video.RentOptions.Count(
                    rentOption => rentOption.Equals(RentType.Advertised)) == 1)
                {
                    streamingUrlType = StreamingUrlType.Advertised;
                }

                if (!streamingUrlType.HasValue)
                {
                    return null;
                }

                // Only the first price's value and currency are sent with the request.
                var response = await videoDal.GetStreamingUrl(video.Id, streamingUrlType.Value, language,
                    video.Prices[0].Value, video.Prices[0].Currency);

                // Zero or several returned videos, or any status other than Ok, fall through to
                // null.
                if (response.Response.Status.Equals(ResponseStatusType.Ok) && response.Response.Videos.Videos.Count == 1)
                {
                    return response.Response.Videos.Videos[0].StreamingUrl;
                }
            }

            return null;
        }

        public static Uri GetViewsterDetailUri(this Model.Video.Video video)
        {
            // A null or empty Id gives null. Otherwise Settings supplies the country and locale
            // parameter names and values, the provider is fixed to "viewster", and an Id of "abc"
            // makes the query end in oid_hash_arg_value_1=abc&oid_hashSplitted=2.
            return string.IsNullOrEmpty(video.Id)
                ? null
                : new Uri(string.Format("http://{0}?place=video&{1}={2}&{3}={4}&oid_hash_arg_name_0=provider&oid_hash_arg_value_0={5}&oid_hash_arg_name_1=id&oid_hash_arg_value_1={6}&oid_hashSplitted=2",
                    "portal.example/promo/detailProxy.do", Settings.CountryParam,
                    Settings.Country, Settings.LocaleParam, Settings.Locale, "viewster", video.Id));
        }
    }
}
