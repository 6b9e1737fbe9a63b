/*
 * Concrete ForecastInfo for the day half; it adds no members, only the contract name.
 */
using System.Runtime.Serialization;

namespace Places.Framework.Model.Forecast
{
    [DataContract(Name = "dayTime")]
    public sealed class ForecastDayTimeInfo : ForecastInfo
    {

    }
}
