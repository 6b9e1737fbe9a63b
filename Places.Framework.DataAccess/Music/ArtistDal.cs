/*
 * Supplies the artist search URL template that derived data-access classes share.
 */
namespace Places.Framework.DataAccess.Music
{
    public abstract class ArtistDal
    {
        protected string SearchUrl
        {
            get
            {
                // Format arguments, in order: query text, image flag, page number, page size.
                return
                    "http://devices.musicservice.example/tp-api/1.0/places/music/artist/search?clientKey=YOUR_CLIENT_KEY&country=IT&response-format=json&q={0}&showImages={1}&page={2}&pageSize={3}";
            }
        }
    }
}
