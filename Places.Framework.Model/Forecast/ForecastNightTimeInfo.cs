/*
 * Concrete ForecastInfo for the night half; it adds no members, only the contract name.
 */
using System.Runtime.Serialization;

namespace Places.Framework.Model.Forecast
{
    [DataContract(Name = "nightTime")]
    public sealed class ForecastNightTimeInfo : ForecastInfo
    {

    }
}
