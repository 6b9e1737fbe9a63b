/*
 * One day of the daily forecast. Date, name, sunrise and sunset stay as reply strings, while the
 * day and night halves deserialize into the two ForecastInfo subtypes.
 */
using System.Runtime.Serialization;

namespace Places.Framework.Model.Forecast
{
    [DataContract(Name = "day")]
    public class ForecastDay
    {
        [DataMember(Name = "number")]
        public string Number { get; set; }

        [DataMember(Name = "date")]
        public string Date { get; set; }

        [DataMember(Name = "name")]
        public string Name { get; set; }

        [DataMember(Name = "sunset")]
        public string Sunset { get; set; }

        [DataMember(Name = "sunrise")]
        public string Sunrise { get; set; }

        /// <summary>
        /// DayTime and NightTime carry the same fields through ForecastInfo; only the JSON key
        /// decides which one is filled.
        /// </summary>
        [DataMember(Name = "dayTime")]
        public ForecastDayTimeInfo DayTime { get; set; }

        [DataMember(Name = "nightTime")]
        public ForecastNightTimeInfo NightTime { get; set; }
    }
}
