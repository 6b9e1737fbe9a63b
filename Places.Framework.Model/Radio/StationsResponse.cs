/*
 * Deserializes a station list: the response holds a page under "stations", and the page holds the
 * Station entries under "station". Unlike the mood page, this page derives from ResponsePage.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;


namespace Places.Framework.Model.Radio
{
    [DataContract(Name = "response")]
    public sealed class StationsResponse : Response
    {
        [DataMember(Name = "stations")]
        public StationsResponsePage Stations
        {
            get; set;
        }
    }

    [DataContract(Name = "stations")]
    public sealed class StationsResponsePage : ResponsePage
    {
        [DataMember(Name = "station")]
        public List<Station> Stations
        {
            get; set;
        }
    }
}
