/*
 * Forecast payload made of the reply time, location, daily and hourly lists, and current
 * conditions, each a nested contract. Any key missing from the reply leaves its member null.
 */
using System.Runtime.Serialization;

namespace Places.Framework.Model.Forecast
{
	[DataContract(Name = "forecast")]
	public class ForecastResponsePage : ResponsePage
	{
		[DataMember(Name = "time")]
		public string Time { get; set; }

		[DataMember(Name = "location")]
		public ForecastLocation Location { get; set; }

		[DataMember(Name = "dailyForecast")]
		public ForecastDayList DailyForecastList { get; set; }

		[DataMember(Name = "hourlyForecast")]
		public ForecastHourList HourlyForecastList { get; set; }

		[DataMember(Name = "currentConditions")]
		public ForecastCurrentCondition CurrentConditions { get; set; }
	}
}
