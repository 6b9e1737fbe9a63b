/*
 * Top-level "response" contract for a forecast request, with its payload under the "forecast" key.
 */
using System.Runtime.Serialization;

namespace Places.Framework.Model.Forecast
{
	[DataContract(Name = "response")]
	public sealed class ForecastResponse : Response
	{
		[DataMember(Name = "forecast")]
		public ForecastResponsePage Forecast { get; set; }
	}
}
