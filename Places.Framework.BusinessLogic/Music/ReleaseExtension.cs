/*
 * Extension methods on Release that call the music data-access classes, creating a new DAL object
 * on each call. Most return the DAL's paged ReleasesResponse document unchanged. FillTracks,
 * GetTop, GetNew and GetRecommended make several calls in sequence and merge or select among the
 * results. CommercialTrackInfo and GetDetailUri build tracking data and a proxy link from the
 * release's own fields. Only GetDetails, FillTracks, CommercialTrackInfo and GetDetailUri read the
 * release argument; the other methods use it only to be called as extensions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Places.Framework.Model;
using Places.Framework.Model.Music;
using Places.Framework.Model.Client;
using Places.Framework.DataAccess.Music;
using Places.Framework.DataAccess.Endpoint;
using System.Globalization;

namespace Places.Framework.BusinessLogic.Music
{
    public static class ReleaseExtension
    {
        /// <summary>
        /// The DAL call takes only paging values and never the release. An Ok document is returned
        /// as the service produced it.
        /// </summary>
        public async static Task<ResponseDocument<ReleasesResponse>> GetUserReleases(this Release release, int page, int pageSize)
        {
            var releaseDal = new MyMusicJsonDal();
            var response = await releaseDal.LockerUserLibraryByRelease(page, pageSize);
            if (ResponseStatusType.Ok.Equals(response.Response.Status))
            {
                return response;
            }
            else
            {
                // Any non-success status is replaced with an empty Error response. The service's
                // own response, including any error details, is thrown away.
                var error = new ResponseDocument<ReleasesResponse>();
                error.Response = new ReleasesResponse();
                error.Response.Status = ResponseStatusType.Error;
                return error;
            }
        }

        /// <summary>
        /// The query and paging values go straight to the DAL, and its document is returned
        /// whatever its status.
        /// </summary>
        public async static Task<ResponseDocument<ReleasesResponse>> Search(this Release release,
            string query, int page,
            int pageSize)
        {
            var releaseDal = new ReleaseJsonDal();
            return await releaseDal.Search(query, page, pageSize);
        }

        /// <summary>
        /// Only release.Id is sent, so the Id must be set before calling this or FillTracks.
        /// </summary>
        public async static Task<ResponseDocument<ReleasesResponse>> GetDetails(this Release release, int page, int pageSize)
        {
            var releaseDal = new ReleaseJsonDal();
            return await releaseDal.GetDetails(release.Id, page, pageSize);
        }

        /// <summary>
        /// Requests pages of 100 starting at page 1 and appends each page's tracks until the count
        /// reaches the TotalItems reported by the latest page. With TotalItems 250, pages 1 to 3
        /// return 100, 100 and 50 tracks, and the loop ends at 250. Any existing release.Tracks is
        /// replaced, even when the first page fails and the result is an empty list.
        /// </summary>
        public async static Task FillTracks(this Release release)
        {
            var releaseDal = new ReleaseJsonDal();
            var currentPage = 1;

            var totalTracks = new List<Track>();
            var total = 0;
            ResponseDocument<ReleasesResponse> response;
            do
            {
                // The post-increment sends the current value first, so the first request is page
                // 1.
                response = await ReleaseExtension.GetDetails(release, currentPage++, 100);
                if (ResponseStatusType.Ok.Equals(response.Response.Status)
                    && response.Response.Tracks != null
                    && response.Response.Tracks.Tracks != null
                    && response.Response.Tracks.Tracks.Count > 0)
                {
                    totalTracks.AddRange(response.Response.Tracks.Tracks);
                    // The total is taken again from every page, so the most recent page's figure
                    // controls when the loop ends.
                    total = response.Response.Tracks.TotalItems;
                }
                else
                {
                    // A failed or empty page stops paging, and the tracks gathered so far are
                    // still assigned below.
                    break;
                }
            } while(totalTracks.Count < total);
            release.Tracks = new List<Track>(totalTracks);
        }

        /// <summary>
        /// Both chart methods differ only in the Period passed to the DAL.
        /// </summary>
        public async static Task<ResponseDocument<ReleasesResponse>> GetYearChart(this Release release, int page, int pageSize)
        {
            var releaseDal = new ReleaseJsonDal();
            return await releaseDal.Chart(Period.Year, page, pageSize);
        }

        public async static Task<ResponseDocument<ReleasesResponse>> GetWeekChart(this Release release, int page, int pageSize)
        {
            var releaseDal = new ReleaseJsonDal();
            return await releaseDal.Chart(Period.Week, page, pageSize);
        }

        /// <summary>
        /// pageSize is the number of releases to collect, not a DAL page size. Each tag is asked
        /// for page 1 of size 2, and only its first release is kept. Collection stops once the
        /// count equals pageSize, otherwise every tag is visited, so the list can be shorter. If
        /// pageSize is 0, the check only runs after the first add, so it never matches and every
        /// tag is visited.
        /// </summary>
        public async static Task<List<Release>> GetTop(this Release release, int pageSize)
        {
            var releases = new List<Release>();
            var tagDal = new TagJsonDal();
            var tags = await tagDal.GetTags();
            if (ResponseStatusType.Ok.Equals(tags.Response.Status))
            {
                var releaseDal = new ReleaseJsonDal();
                foreach (var tag in tags.Response.Tags.Tags)
                {
                    var releasesInTag = await releaseDal.GetTop(tag.Id, 1, 2);
                    if (ResponseStatusType.Ok.Equals(releasesInTag.Response.Status) 
                        && releasesInTag.Response.Releases.TotalItems > 0)
                    {
                        // The TotalItems check above is what guards this index; the second
                        // requested item is not used.
                        releases.Add(releasesInTag.Response.Releases.Releases[0]);
                    }
                    if (releases.Count.Equals(pageSize))
                    {
                        break;
                    }
                }
            }
            return releases;
        }

        /// <summary>
        /// Same tag walk as GetTop, taking one release per tag from the DAL's new-release list.
        /// </summary>
        public async static Task<List<Release>> GetNew(this Release release, int pageSize)
        {
            var releases = new List<Release>();
            var tagDal = new TagJsonDal();
            var tags = await tagDal.GetTags();
            if (ResponseStatusType.Ok.Equals(tags.Response.Status))
            {
                var releaseDal = new ReleaseJsonDal();
                foreach (var tag in tags.Response.Tags.Tags)
                {
                    var releasesInTag = await releaseDal.GetNew(tag.Id, 1, 2);
                    if (ResponseStatusType.Ok.Equals(releasesInTag.Response.Status)
                        && releasesInTag.Response.Releases.TotalItems > 0)
                    {
                        releases.Add(releasesInTag.Response.Releases.Releases[0]);
                    }
                    if (releases.Count.Equals(pageSize))
                    {
                        break;
                    }
                }
            }
            return releases;
        }

        /// <summary>
        /// basket_add fills the release id, item name, artist, and the currency and price of the
        /// first price entry. detail fills the id, release title and artist. Any other type yields
        /// an empty dictionary. An exception inside the try block is swallowed, and the keys
        /// already set are returned.
        /// </summary>
        public static Dictionary<string, string> CommercialTrackInfo(this Release release, TrackingTransactionType transactionType)
        {
            var info = new Dictionary<string, string>();
            try
            {
                if (transactionType == TrackingTransactionType.basket_add)
                {
                    info[TrackingData.RELEASE_ID] = release.Id;
                    info[TrackingData.ITEM_NAME] = release.Name;
                    info[TrackingData.ARTIST_NAME] = release.ArtistName;
                    info[TrackingData.CURRENCY] = release.Prices.Count() > 0 ? release.Prices.FirstOrDefault().Currency : "";
                    // InvariantCulture keeps the output independent of the device culture, so a
                    // decimal value is written with a period.
                    info[TrackingData.PRICE] = release.Prices.Count() > 0 ? String.Format(CultureInfo.InvariantCulture, "{0}", release.Prices.FirstOrDefault().Value) : "";
                }
                else if (transactionType == TrackingTransactionType.detail)
                {
                    info[TrackingData.RELEASE_ID] = release.Id;
                    info[TrackingData.RELEASE_TITLE] = release.Name;
                    info[TrackingData.ARTIST_NAME] = release.ArtistName;
                }
            }
            catch (Exception)
            {

            }
            return info;
        }

        /// <summary>
        /// Walks the first 20 releases of the weekly chart in order. For each one it asks for
        /// recommendations using the caller's paging, and returns the first Ok document with at
        /// least one item. At worst this makes 21 sequential requests.
        /// </summary>
        public async static Task<ResponseDocument<ReleasesResponse>> GetRecommended(this Release release, int page, int pageSize)
        {
            var releaseDal = new ReleaseJsonDal();
            var weekChart = await releaseDal.Chart(Period.Week, 1, 20);
            if (ResponseStatusType.Ok.Equals(weekChart.Response.Status))
            {
                foreach (var chartRelease in weekChart.Response.Releases.Releases)
                {
                    var newRecommendation = await releaseDal.GetRecommended(chartRelease.Id, page, pageSize);
                    if (ResponseStatusType.Ok.Equals(newRecommendation.Response.Status)
                        && newRecommendation.Response.Releases.TotalItems > 0)
                    {
                        return newRecommendation;
                    }
                }
            }
            // This Error response is returned when the chart call fails or when no chart release
            // yields any recommendations.
            var error = new ResponseDocument<ReleasesResponse>();
            error.Response = new ReleasesResponse();
            error.Response.Status = ResponseStatusType.Error;
            return error;
        }

        public static Uri GetDetailUri(this Release release)
        {
            if (!String.IsNullOrEmpty(release.Id))
            {
                // When no locale is configured, the lowercased country is used, so "GB" becomes
                // "gb".
                var locale = Settings.Locale;
                if (String.IsNullOrEmpty(locale))
                {
                    locale = Settings.Country.ToLower();
                }
                // The release name is escaped with EscapeDataString and placed into the query. The
                // Id is inserted unescaped.
                return new Uri(String.Format("http://{0}?place=music&{1}={2}&{3}={4}&oid_hash_arg_name_0=itemName&oid_hash_arg_value_0={5}&oid_hash_arg_name_1=itemId&oid_hash_arg_value_1={6}&oid_hashSplitted=2&add=true", 
                    "detail-proxy.example/promo/detailProxy.do", 
                    Settings.CountryParam, Settings.Country, 
                    Settings.LocaleParam, locale,
                    Uri.EscapeDataString(release.Name), 
                    release.Id));
            }
            else
            {
                // A release without an Id has no link, so callers must handle null.
                return null;
            }
        }
    }
}
