using System.Runtime.Serialization;

namespace Places.Framework.Model.Forecast
{
	// ATTENTION: XmlElement objects must be in alphabetical order, since they need to be retrieved in that way
	[DataContract(Name = "response")]
	public class ForecastLocationsResponse : Response
	{
		/// <summary>
		/// The "locations" object wraps the list.
		/// </summary>
		[DataMember(Name = "locations")]
		public ForecastLocationList LocationList { get; set; }
	}
}
