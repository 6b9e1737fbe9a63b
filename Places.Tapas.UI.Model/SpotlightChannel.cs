/*
 * A serializable channel that marks itself as a spotlight for a given place. It keeps the supplied
 * spotlight channels only for some places. The constructor filters first, then sets Place and
 * IsSpotlight.
 */
using Places.Framework.Model;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Places.Tapas.UI.Model
{
    [DataContract(Name="spotlight")]
    public class SpotlightChannel : Channel
    {
        [DataMember]
        public IEnumerable<Channel> Spotlights { get; set; }

        public SpotlightChannel(Framework.Model.Place place, IEnumerable<Channel> spotlightItems)
		{
            FilterSpotlight(place, spotlightItems);
            Place        = place;
            IsSpotlight = true;
		}

        /// <summary>
        /// For a listed place the input is copied into an array, so a lazy query runs once here and
        /// later changes to the source are not seen. For any other place the input is ignored and
        /// Spotlights gets an empty array.
        /// </summary>
        void FilterSpotlight(Framework.Model.Place place, IEnumerable<Channel> spotlightItems)
        {
            switch (place)
            {
                case Framework.Model.Place.Music:
                case Framework.Model.Place.Video:
                case Framework.Model.Place.Book:
                case Framework.Model.Place.Game:
                case Framework.Model.Place.App:
                case Framework.Model.Place.Product:
                case Framework.Model.Place.Service:
                case Framework.Model.Place.Support:
                case Framework.Model.Place.Weather:
                    Spotlights = spotlightItems.ToArray();
                    break;

                default:
                    Spotlights = Enumerable.Empty<Channel>().ToArray();
                    break;
            }
        }
    }
}
