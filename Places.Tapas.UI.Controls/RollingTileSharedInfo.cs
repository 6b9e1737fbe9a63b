/*
 * Static map shared by all rolling tiles, from a place to the detail link now in view, empty on
 * title pages.
 */
using Places.Framework.Model;
using System.Collections.Generic;

namespace Places.Tapas.UI.Controls
{
    public class RollingTileSharedInfo
    {
        static RollingTileSharedInfo()
        {
            RollingPlaceToDetailUrl = new Dictionary<Place, string>();
        }

        public static Dictionary<Place, string> RollingPlaceToDetailUrl { get; set; }
    }
}
