using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Places.Framework.Model
{
    /// <summary>
    /// Specifies a list of places. This Response's root page.
    /// </summary>
    [DataContract(Name = "response")]
    public sealed class PlacesResponse : Response
    {
        #region data member

        /// <summary>
        /// Gets or sets the places.
        /// </summary>
        /// <value>
        /// The places.
        /// </value>
        [DataMember(Name="places")]
        public PlacesResponsePage Places { get; set; }

        #endregion
    }

    /// <summary>
    /// Specifies list of place providers.
    /// </summary>
    [DataContract(Name = "places")]
    public sealed class PlacesResponsePage : ResponsePage
    {        
        /// <summary>
        /// Gets or sets the places.
        /// </summary>
        /// <value>
        /// The places.
        /// </value>
        [DataMember(Name = "place")]
        public List<PlaceProvider> PlaceProviders { get; set; }
    }
}
