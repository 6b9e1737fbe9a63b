/*
 * Turns app events (a section opening, app start, an item's detail page, a top-picks click, a
 * spotlight click) into commercial tracking events. Each public method works out a section
 * (Place), a provider, a resource kind and a string payload as far as it can, then hands them to
 * TrackAction, which sends them through a newly created UtilsJsonDal. No state is kept between
 * calls, so the methods can be called in any order. Every public method wraps its work in a
 * catch-all, so a failure while building or sending an event never reaches the caller.
 */
using Places.Framework.BusinessLogic.Book;
using Places.Framework.BusinessLogic.Game;
using Places.Framework.BusinessLogic.Radio;
using Places.Framework.BusinessLogic.Video;
using Places.Framework.DataAccess.Utils;
using Places.Framework.Model;
using Places.Framework.Model.Music;
using Places.Framework.Model.Product;
using Places.Framework.Model.Radio;
using Places.Framework.Model.Service;
using Places.Framework.Model.Software;
using Places.Framework.Model.Support;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Places.Framework.BusinessLogic.Music;

namespace Places.Framework.BusinessLogic.Client
{
    using Book = Places.Framework.Model.Book.Book;
    using Game = Places.Framework.Model.Game.Game;
    using Video = Places.Framework.Model.Video.Video;
    using Service = Places.Framework.Model.Service.Service;
    using Product = Places.Framework.Model.Product.Product;
    using Artist = Places.Framework.Model.Radio.Artist;

    /// <summary>
    /// Has no fields and only static members, so callers use it without creating an instance.
    /// </summary>
    public class CommercialTrackingManager
    {
        /// <summary>
        /// Shared by all five public methods. It passes its arguments on unchanged, so a null
        /// place, provider, resource or data dictionary reaches the data layer as given.
        /// </summary>
        private static async Task TrackAction(Place? place, Provider? provider, TrackingTransactionType transactionType,
            TrackingResourceType? resource, Dictionary<string, string> transactionData)
        {
            // A fresh data-access object is created for each event, so nothing is cached or shared
            // between calls.
            IUtilsDal utilsDal = new UtilsJsonDal();
            await utilsDal.CommercialTrack(place, provider, transactionType, resource, transactionData);            
        }
    
        /// <summary>
        /// Artist, Genre, Release and Station all count as the Music section. Unlike TrackDetail,
        /// an unmatched type still sends a PlaceLoad event with a null place.
        /// </summary>
        public static async Task TrackPlaceLoad(Type type)
        {
            // The catch below swallows errors from both the type checks and the send, so the
            // awaiting caller always completes normally.
            try
            {
                // Stays null when no branch matches. For example, typeof(string) or a null type
                // fails every equality test, so the event is sent with place null.
                Place? place = null;
                // These are exact type equality tests, so a subclass of Video or Book does not
                // match here, unlike the is checks in TrackDetail. Artist is the Radio model's
                // Artist through the alias above.
                if (type == typeof(Release) || type == typeof(Station) || type == typeof(Artist) || type == typeof(Genre))
                {
                    place = Place.Music;
                }
                else if (type == typeof(Video))
                {
                    place = Place.Video;
                }
                else if (type == typeof(Book))
                {
                    place = Place.Book;
                }
                else if (type == typeof(Game))
                {
                    place = Place.Game;
                }
                else if (type == typeof(SupportItem))
                {
                    place = Place.Support;
                }
                else if (type == typeof(Service))
                {
                    place = Place.Service;
                }
                else if (type == typeof(Product))
                {
                    place = Place.Product;
                }
                else if (type == typeof(Application))
                {
                    place = Place.App;
                }
                // Every path reaches here, so one PlaceLoad event is sent per call even when the type
                // matched no section.
                await TrackAction(place, null, TrackingTransactionType.PlaceLoad, null, null);
            }
            catch (Exception) {}
        }

        /// <summary>
        /// Sends the installed app version as a TapasLoad event with no section, provider or
        /// resource.
        /// </summary>
        public static async Task TrackTapasLoad(string version)
        {
            try
            {
                // The payload has the single VERSION key. A null version is stored as a null value
                // rather than being rejected.
                var dict = new Dictionary<string, string>();
                dict[TrackingData.VERSION] = version;
                await TrackAction(null, null, TrackingTransactionType.TapasLoad, null, dict);
            }
            catch (Exception) {}

        }

        /// <summary>
        /// Sends a detail event only when the item is one of the seven handled kinds; any other
        /// PlaceItem, including null, leaves place unset and nothing is sent. The order of the type
        /// checks decides which branch wins if a type matches more than one.
        /// </summary>
        public static async Task TrackDetail(PlaceItem detailItem)
        {
            try
            {
                // Each matched branch overwrites these defaults. An unmatched item never sends
                // them because of the place check below.
                var provider = Provider.Unknown;
                var transactionType = TrackingTransactionType.detail;
                var resource = TrackingResourceType.None;
                var transactionData = new Dictionary<string, string>();
                // place also serves as the matched flag: each branch sets it, and it stays null
                // otherwise.
                Place? place = null;
                // An is check also matches subclasses, so a type derived from Release takes this
                // branch before any later one is tried.
                if (detailItem is Release)
                {
                    // as cannot give null here because the is test above has just passed.
                    Release release = detailItem as Release;
                    provider = release.Provider;
                    resource = TrackingResourceType.Release;
                    // The item builds its own payload for the detail transaction type; it replaces
                    // the empty dictionary created above.
                    transactionData = release.CommercialTrackInfo(transactionType);
                    place = Place.Music;
                }
                else if (detailItem is Video)
                {
                    Video video = detailItem as Video;
                    provider = video.Provider;
                    resource = TrackingResourceType.Video;
                    transactionData = video.CommercialTrackInfo(transactionType);
                    place = Place.Video;
                }
                else if (detailItem is Book)
                {
                    Book book = detailItem as Book;
                    provider = book.Provider;
                    resource = TrackingResourceType.Book;
                    transactionData = book.CommercialTrackInfo(transactionType);
                    place = Place.Book;
                }
                else if (detailItem is Game)
                {
                    Game game = detailItem as Game;
                    provider = game.Provider;
                    resource = TrackingResourceType.Game;
                    transactionData = game.CommercialTrackInfo(transactionType);
                    place = Place.Game;
                }
                else if (detailItem is Artist)
                {
                    // Artist, Station and Genre share Place.Music with Release, but each one sends
                    // its own resource kind.
                    Artist artist = detailItem as Artist;
                    provider = artist.Provider;
                    resource = TrackingResourceType.Artist;
                    transactionData = artist.CommercialTrackInfo(transactionType);
                    place = Place.Music;
                }
                else if (detailItem is Station)
                {
                    Station station = detailItem as Station;
                    provider = station.Provider;
                    resource = TrackingResourceType.Station;
                    transactionData = station.CommercialTrackInfo(transactionType);
                    place = Place.Music;
                }
                else if (detailItem is Genre)
                {
                    Genre genre = detailItem as Genre;
                    provider = genre.Provider;
                    resource = TrackingResourceType.Genre;
                    transactionData = genre.CommercialTrackInfo(transactionType);
                    place = Place.Music;
                }

                // Guards against unhandled item kinds, so no event goes out with Provider.Unknown and
                // TrackingResourceType.None.
                if (place != null)
                {
                    // transactionData is whatever the item's CommercialTrackInfo returned, passed
                    // on without checks.
                    await TrackAction(place, provider, transactionType, resource, transactionData);
                }
            }
            catch (Exception) {}
        }

        /// <summary>
        /// Sends no section and no resource. The click is identified only by the item's provider
        /// and its Name under ITEM_NAME. A null item throws on item.Name, the catch swallows it,
        /// and nothing is sent.
        /// </summary>
        public static async Task TrackTopPicksClick(Model.Channel item)
        {
            try
            {
                var transactionData = new Dictionary<string, string>();
                transactionData[TrackingData.ITEM_NAME] = item.Name;
                await TrackAction(null, item.Provider, TrackingTransactionType.TopPicksClick, null, transactionData);
            }
            catch (Exception) {}
        }

        /// <summary>
        /// The caller supplies the section directly, so no type mapping takes place. The event
        /// carries only that section, with no provider, resource or payload.
        /// </summary>
        public static async Task TrackSpotLightClick(Place place)
        {
            try
            {
                await TrackAction(place, null, TrackingTransactionType.SpotLightClick, null, null);
            }
            catch (Exception) { }
        }
    }
}
