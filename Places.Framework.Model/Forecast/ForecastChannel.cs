/*
 * Channel subtype adding description and temperature strings, with no serialization attributes.
 */
namespace Places.Framework.Model.Forecast
{
    public class ForecastChannel : Channel
    {
        public string Description { get; set; }
        public string Temp { get; set; }
    }
}
