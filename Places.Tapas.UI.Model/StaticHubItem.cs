using System.Runtime.Serialization;
using Places.Framework.Model;

namespace Places.Tapas.UI.Model {
    /// <summary>
    /// Static data, such as website URLs, copy, contact info, email, cyding presesets, etc
    /// </summary>
    [DataContract]
    public class StaticHubItem : HubItem {
        #region Properties

        /// <summary>
        /// Saved with the item, so its value comes back after a reload.
        /// </summary>
        [DataMember]
        public StaticHubItemType StaticItemType { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Takes a StaticPlaceItem rather than a PlaceItem, so only static content can back this
        /// entry; StaticItemType is left unset here.
        /// </summary>
        public StaticHubItem(StaticPlaceItem detail, ChannelsType channel, string channelID, object theme)
            : base(detail, channel, channelID, theme) {
        }
        #endregion

        #region Public methods
        #endregion //class StaticHubItem
    }
}
