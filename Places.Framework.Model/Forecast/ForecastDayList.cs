/*
 * Wraps the dailyForecast block; its "day" array becomes DailyForecast, which stays null when the
 * key is absent.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Places.Framework.Model.Forecast
{
    [DataContract(Name = "dailyForecast")]
    public sealed class ForecastDayList
    {
        [DataMember(Name = "day")]
        public List<ForecastDay> DailyForecast { get; set; }
    }
}
