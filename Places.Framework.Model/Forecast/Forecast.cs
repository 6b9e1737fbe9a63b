/*
 * Display model for one forecast entry, holding ready-made text for temperature, date and time
 * plus a day/night flag.
 */
namespace Places.Framework.Model.Forecast
{
    public sealed class Forecast : PlaceItem
    {
        public string Location { get; set; }

        // Info To Display
        public string Temp { get; set; }
        public bool IsDay { get; set; }
        public string DateStr { get; set; }
        public string TimeStr { get; set; }
    }
}
