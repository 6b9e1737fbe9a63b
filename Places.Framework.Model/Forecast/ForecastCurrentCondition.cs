/*
 * Contract for the current-conditions block of a forecast reply, read into
 * ForecastResponsePage.CurrentConditions. Each property is bound to its reply key through
 * DataMember Name, so renaming a property is harmless, but changing a Name stops that value from
 * loading. A key absent from the reply leaves its property null.
 */
using System.Runtime.Serialization;

namespace Places.Framework.Model.Forecast
{
    /// <summary>
    /// All values except IconIndex arrive as strings; IconIndex is a number, or null.
    /// </summary>
    [DataContract(Name = "currentConditions")]
    public class ForecastCurrentCondition
    {
        /// <summary>
        /// Deserialized as a nullable int, so a non-numeric value in the reply fails the whole read.
        /// </summary>
        [DataMember(Name = "icon_index")]
        public int? IconIndex { get; set; }

        [DataMember(Name = "description")]
        public string Description { get; set; }

        [DataMember(Name = "pressure_state")]
        public string PressureState { get; set; }

        [DataMember(Name = "pressure")]
        public string Pressure { get; set; }

        [DataMember(Name = "temperature")]
        public string Temperature { get; set; }

        /// <summary>
        /// real_feel_temperature and apparent_temperature are separate keys and fill separate
        /// properties.
        /// </summary>
        [DataMember(Name = "real_feel_temperature")]
        public string RealFeelTemp { get; set; }

        [DataMember(Name = "apparent_temperature")]
        public string ApparentTemp { get; set; }

        [DataMember(Name = "humidity")]
        public string Humidity { get; set; }

        [DataMember(Name = "wind_speed")]
        public string WindSpeed { get; set; }

        [DataMember(Name = "wind_direction")]
        public string WindDirection { get; set; }

        [DataMember(Name = "wind_chill")]
        public string WindChill { get; set; }

        [DataMember(Name = "visibility")]
        public string Visibility { get; set; }

        /// <summary>
        /// All of these are strings, so any numeric parsing is left to callers.
        /// </summary>
        [DataMember(Name = "precipitations")]
        public string Precipitations { get; set; }

        [DataMember(Name = "uv_index")]
        public string UvIndex { get; set; }

        [DataMember(Name = "dew_point")]
        public string DewPoint { get; set; }

        [DataMember(Name = "cloud_coverage")]
        public string CloudCoverage { get; set; }
    }
}
