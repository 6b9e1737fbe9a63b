/*
 * One entry of the hourly forecast, with time, temperatures and amounts kept as reply strings.
 * Unlike the current-conditions contract, it also has rain, snow, ice and wind_gust fields.
 */
using System.Runtime.Serialization;

namespace Places.Framework.Model.Forecast
{
    [DataContract(Name = "hour")]
    public class ForecastHour
    {
        /// <summary>
        /// This is a non-nullable int, so a missing icon_index leaves 0, which cannot be told apart
        /// from a real index of 0.
        /// </summary>
        [DataMember(Name = "icon_index")]
        public int IconIndex { get; set; }

        [DataMember(Name = "description")]
        public string Description { get; set; }

        [DataMember(Name = "time")]
        public string Time { get; set; }

        [DataMember(Name = "temperature")]
        public string Temp { get; set; }

        [DataMember(Name = "real_feel_temperature")]
        public string TempFeel { get; set; }

        [DataMember(Name = "dew_point")]
        public string DewPoint { get; set; }

        [DataMember(Name = "humidity")]
        public string Humidity { get; set; }

        [DataMember(Name = "precipitations")]
        public string Precipitations { get; set; }

        [DataMember(Name = "rain")]
        public string Rain { get; set; }

        [DataMember(Name = "snow")]
        public string Snow { get; set; }

        [DataMember(Name = "ice")]
        public string Ice { get; set; }

        [DataMember(Name = "wind_speed")]
        public string WindSpeed { get; set; }

        [DataMember(Name = "wind_direction")]
        public string WindDirection { get; set; }

        [DataMember(Name = "wind_gust")]
        public string WindGust { get; set; }
    }
}
