/*
 * Defines a channel, serialized under the contract name placeholder, that is tied to the place
 * given when it is built.
 */
using System.Runtime.Serialization;
using Places.Framework.Model;


namespace Places.Tapas.UI.Model
{
    [DataContract(Name = "placeholder")]
    public class PlaceholderChannel : Channel
    {
        public PlaceholderChannel(Place place)
            : base()
        {
            // Place is inherited from Channel and is assigned only after the base constructor has
            // run.
            this.Place = place;
        }
    } //class PlaceholderChannel
}
