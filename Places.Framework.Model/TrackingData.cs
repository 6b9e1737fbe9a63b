/*
 * Supplies the key names used when recording tracking data and maps each place to its tracking
 * code. The keys are plain static strings, and TrackingPlaceFromPlace is a pure switch with no
 * shared state.
 */
namespace Places.Framework.Model
{
    public class TrackingData
    {
        /// <summary>
        /// Key names under which tracking values are stored. Several match wire names that Track
        /// uses, such as release_id, release_title and artist_name.
        /// </summary>
        public static string VERSION = "version";
        public static string ITEM_NAME = "item_name";
        public static string AUTHORS = "authors";
        public static string ID = "id";
        public static string DIRECTOR = "director";
        public static string ISBN = "isbn";
        public static string TITLE = "title";
        public static string CURRENCY = "currency";
        public static string PRICE = "price";
        public static string TRACK_ID = "track_id";
        public static string RELEASE_ID = "release_id";
        public static string TRACK_TITLE = "track_title";
        public static string RELEASE_TITLE = "release_title";
        public static string ARTIST_NAME = "artist_name";

        /// <summary>
        /// Maps each of the eight listed places to its tracking code. A null place, or any Place
        /// value without a case, yields null, so callers must handle a missing code.
        /// </summary>
        public static TrackingPlace? TrackingPlaceFromPlace(Place? place)
        {
            if (place.HasValue)
            {
                switch(place.Value)
                {
                    case Place.App:
                        {
                            return TrackingPlace.tapassw;
                        }
                    case Place.Book:
                        {
                            return TrackingPlace.tapasbo;
                        }
                    case Place.Game:
                        {
                            return TrackingPlace.tapasga;
                        }
                    case Place.Music:
                        {
                            return TrackingPlace.tapasmu;
                        }
                    case Place.Product:
                        {
                            return TrackingPlace.tapaspr;
                        }
                    case Place.Service:
                        {
                            return TrackingPlace.tapassv;
                        }
                    case Place.Support:
                        {
                            return TrackingPlace.tapassp;
                        }
                    case Place.Video:
                        {
                            return TrackingPlace.tapasvi;
                        }
                }
            }

            // Reached for a null place and for any Place value that has no case.
            return null;
        }
    }
}
