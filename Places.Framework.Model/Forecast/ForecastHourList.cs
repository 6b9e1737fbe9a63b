/*
 * Wraps the hourlyForecast block; its "hour" array becomes HourlyForecast, which stays null when
 * the key is absent.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Places.Framework.Model.Forecast
{
    [DataContract(Name = "hourlyForecast")]
    public sealed class ForecastHourList
    {
        [DataMember(Name = "hour")]
        public List<ForecastHour> HourlyForecast { get; set; }
    }
}
