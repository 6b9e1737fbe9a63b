/*
 * Wraps a "location" array; the singular-sounding Location property holds the whole list.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Places.Framework.Model.Forecast
{
    [DataContract(Name = "locations")]
    public sealed class ForecastLocationList
    {
        [DataMember(Name = "location")]
        public List<ForecastLocation> Location { get; set; }
    }
}
