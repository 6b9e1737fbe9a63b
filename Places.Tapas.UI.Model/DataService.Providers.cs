/*
 * Works out which content providers serve each place. It fetches the place-to-provider table from
 * the device once and caches it in a static list that every DataService instance shares.
 * ProvidersForPlaces and CheckProvidersForPlaceAsync both go through AvailablePlaces, so whichever
 * runs first triggers the fetch and later calls read the cached list. The file also fills in
 * missing country or locale settings, and supplies small static helpers that pull PlaceItem
 * sequences out of response documents or test whether a hub channel group has items.
 */
using Places.Framework.BusinessLogic;
using Places.Framework.BusinessLogic.Client;
using Places.Framework.Model;
using Places.Framework.Model.Book;
using Places.Framework.Model.Client;
using Places.Framework.Model.Music;
using Places.Framework.Model.MyMusic;
using Places.Framework.Model.Video;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Places.Tapas.UI.Model
{
    public partial class DataService
    {
        private static int MAX_GENERIC_ITEMS_OCCURENCES = 8;
        private static int videoItemsIncrementalSourceTotalItemsPatch = 0;
        private static int radioItemsIncrementalSourceTotalItemsPatch = 0;
        /// <summary>
        /// Null means the table has not been fetched yet. AvailablePlaces sets it from the device
        /// response, and nothing here clears it, so the first result is reused from then on.
        /// </summary>
        public static List<PlaceProvider> providersForPlace = null;

        /// <summary>
        /// Update providersForPlace list
        /// </summary>
        /// <returns>the providers available per place</returns>
        public async Task<List<PlaceProvider>> AvailablePlaces()
        {
            // Only a call made while the cache is still null reaches the device.
            if (providersForPlace == null)
            {
                var device = new Device();

                var response = await device.GetAvailableProvidersPerPlace();

                providersForPlace = response.Response.Places.PlaceProviders;
            }

            return providersForPlace;
        }

        /// <summary>
        /// Get provider for music place
        /// </summary>
        /// <returns>
        /// True if the music rss provider exists in the music place providers, 
        /// otherwise False
        /// </returns>
        public async Task<bool> CheckProvidersForPlaceAsync()
        {
            // Relies on ProvidersForPlaces filling the cache on first use, so this can be called
            // before AvailablePlaces.
            var musicProviders = await this.ProvidersForPlaces(Place.Music);

            // True only when Provider.SevenDigital is listed for Place.Music; a Music entry
            // without it, or no Music entry at all, gives false.
            if (musicProviders.Contains(Provider.SevenDigital))
                return true;
            else
                return false;

        }

        /// <summary>
        /// return the list of available provides for a specific place
        /// </summary>
        /// <param name="place">place</param>
        /// <returns>IEnumerable<Provider></returns>
        public async Task<List<Provider>> ProvidersForPlaces(Place place)
        {
            if (providersForPlace == null)
                await this.AvailablePlaces();

            // Keeps only the entries for the requested place; for example, given Music and Video
            // entries and place Music, one entry remains and its Providers list is returned.
            var placeProviders = providersForPlace.Where(placeProv => placeProv.Place == place).ToList();
            // Expects at most one entry per place: with two matches Single throws, and with none a
            // new empty list is returned rather than null.
            if (placeProviders.Count() > 0)
                return placeProviders.Single().Providers;

            return new List<Provider>();
        }

        /// <summary>
        /// update country and language when they are missing from the settings
        /// </summary>
        /// <returns></returns>
        public async Task UpdateMissingCountryAndLanguage()
        {
            // Either value missing is enough to refresh both together.
            if (string.IsNullOrEmpty(Settings.Country) || string.IsNullOrEmpty(Settings.Locale))
            {
                await UpdateClientCountryAndLanguage();
            }
        }

        private static IEnumerable<PlaceItem> GetReleaseItems(ResponseDocument<ReleasesResponse> o)
        {
            return o.Response.Releases.Releases;
        }
        private static IEnumerable<PlaceItem> GetPlayListItems(ResponseDocument<PlayListResponse> o)
        {
            return o.Response.PlayLists.PlayLists;
        }
        private static IEnumerable<PlaceItem> GetVideoItems(ResponseDocument<VideosResponse> o)
        {
            return o.Response.Videos.Videos;
        }
        private static IEnumerable<PlaceItem> GetVideoItemsOrEmpty(ResponseDocument<VideosResponse> o)
        {
            // A null document yields an empty Video list, so callers can enumerate without
            // checking for null; the three OrEmpty helpers share this same body.
            return o != null ? o.Response.Videos.Videos : new List<Video>();
        }
        private static IEnumerable<PlaceItem> GetMoreVideoItemsOrEmpty(ResponseDocument<VideosResponse> o)
        {
            return o != null ? o.Response.Videos.Videos : new List<Video>();
        }
        private static IEnumerable<PlaceItem> GetOtherVideoItemsOrEmpty(ResponseDocument<VideosResponse> o)
        {
            return o != null ? o.Response.Videos.Videos : new List<Video>();
        }
        private static bool HasHubItems(ChannelGroup<HubItem> o)
        {
            // A null group counts as having no items, and the other two Has helpers treat it the
            // same way.
            return o != null && (o.Items.Count()) > 0;
        }
        private static bool HasMoreHubItems(ChannelGroup<HubItem> o)
        {
            return o != null && (o.Items.Count()) > 0;
        }
        private static IEnumerable<PlaceItem> GetBookItems(ResponseDocument<BooksResponse> o)
        {
            // The document itself must be non-null; only a missing Books section falls back to an
            // empty list.
            return o.Response.Books != null ? o.Response.Books.Books : new List<Book>();
        }
        private static bool HasOtherHubItems(ChannelGroup<HubItem> o)
        {
            return o != null && o.Items.Count() > 0;
        }
    }
}
