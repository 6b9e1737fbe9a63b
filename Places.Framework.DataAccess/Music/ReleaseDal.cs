/*
 * Gives subclasses a fixed release search URL template to fill in.
 */
namespace Places.Framework.DataAccess.Music
{
    public abstract class ReleaseDal
    {
        protected string SearchUrl
        {
            get
            {
                // The slots {0}, {1} and {2} take the query, page and page size, in that order.
                return "http://devices.musicservice.example/tp-api/1.0/places/music/release/search?clientKey=YOUR_CLIENT_KEY&country=IT&response-format=json&q={0}&page={1}&pageSize={2}";
            }
        }
    }
}
