/*
 * Defines a channel subtype, serialized under the contract name about, that adds nothing to
 * Channel.
 */
using System.Runtime.Serialization;

namespace Places.Tapas.UI.Model {

    [DataContract(Name = "about")]
    public class AboutChannel : Places.Framework.Model.Channel {

        #region Constructors

        public AboutChannel() : base() { }

        #endregion
    } //class AboutChannel
}
