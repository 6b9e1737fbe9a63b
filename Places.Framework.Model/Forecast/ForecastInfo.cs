/*
 * Shared contract for the day and night halves of a forecast day. ForecastDayTimeInfo and
 * ForecastNightTimeInfo add no members, so both deserialize exactly these fields. The base carries
 * its own DataContract because a data-contract subclass needs a data-contract base for these
 * members to be included.
 */
using System.Runtime.Serialization;

namespace Places.Framework.Model.Forecast
{
	[DataContract]
	public abstract class ForecastInfo
	{
		/// <summary>
		/// This is a non-nullable int, so a missing icon_index leaves 0, the same as a real index
		/// 0.
		/// </summary>
		[DataMember(Name = "icon_index")]
		public int IconIndex { get; set; }

		[DataMember(Name = "description")]
		public string Description { get; set; }

		[DataMember(Name = "high_temperature")]
		public string HighTemp { get; set; }

		[DataMember(Name = "low_temperature")]
		public string LowTemp { get; set; }

		/// <summary>
		/// LowTempFeel reads real_feel_low_temperature and HighTempFeel reads
		/// real_feel_high_temperature; the binding comes from each Name, not from the property's
		/// position.
		/// </summary>
		[DataMember(Name = "real_feel_low_temperature")]
		public string LowTempFeel { get; set; }

		[DataMember(Name = "real_feel_high_temperature")]
		public string HighTempFeel { get; set; }

		[DataMember(Name = "wind_speed")]
		public string WindSpeed { get; set; }

		[DataMember(Name = "wind_direction")]
		public string WindDirection { get; set; }

		[DataMember(Name = "wind_gust")]
		public string WindGust { get; set; }

		[DataMember(Name = "rain_amount")]
		public string RainAmount { get; set; }

		[DataMember(Name = "snow_amount")]
		public string SnowAmount { get; set; }

		[DataMember(Name = "ice_amount")]
		public string IceAmount { get; set; }

		[DataMember(Name = "precipitations_amount")]
		public string PrecipitationsAmount { get; set; }

		[DataMember(Name = "thunderstorm_probability")]
		public string ThunderStormProb { get; set; }

		[DataMember(Name = "rain_probability")]
		public string RainProb { get; set; }

		[DataMember(Name = "snow_probability")]
		public string SnowProb { get; set; }

		[DataMember(Name = "ice_probability")]
		public string IceProb { get; set; }

		/// <summary>
		/// Probabilities and amounts arrive as strings, so comparing or summing them needs parsing
		/// first.
		/// </summary>
		[DataMember(Name = "precipitations_probability")]
		public string PrecipitationsProb { get; set; }

		[DataMember(Name = "hours_of_precipitations")]
		public string HoursOfPrecipitations { get; set; }

		[DataMember(Name = "hours_of_rain")]
		public string HoursOfRain { get; set; }

		[DataMember(Name = "cloud_coverage")]
		public string CloudCoverage { get; set; }
	}
}
