/*
 * A place returned by a forecast search or reply, with every field kept as a string.
 */
using System.Runtime.Serialization;

namespace Places.Framework.Model.Forecast
{
    [DataContract(Name = "location")]
    public class ForecastLocation
    {
        [DataMember(Name = "city")]
        public string City { get; set; }

        [DataMember(Name = "country")]
        public string Country { get; set; }

        [DataMember(Name = "region")]
        public string Region { get; set; }

        /// <summary>
        /// Bound to the reply key "id"; the C# name CityId differs from it.
        /// </summary>
        [DataMember(Name = "id")]
        public string CityId { get; set; }

        [DataMember(Name = "country_code")]
        public string CountryCode { get; set; }
    }
}
