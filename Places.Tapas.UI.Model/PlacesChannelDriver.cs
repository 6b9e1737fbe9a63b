/*
 * Holds a channel type, its provider and a channel ID, all settable.
 */
using Places.Framework.Model;

namespace Places.Tapas.UI.Model
{
    public class PlacesChannelDriver
    {
        public ChannelsType Channel { get; set; }

        public Provider Provider { get; set; }

        public string ChannelID { get; set; }
    }

}
