using System.Runtime.Serialization;
using Places.Framework.Model;

namespace Places.Tapas.UI.Model {
    /// <summary>
    /// More items
    /// </summary>
    [DataContract]
    public class MoreItem : HubItem {
        #region Properties

        /// <summary>
        /// Additional channel data depending on the datasource. For instance the full place hierarchy of the place.
        /// Let's you display the place hierarchy in a APIHub item.
        /// </summary>
        [DataMember]
        public string parentGroupName { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// The parent group name comes first, ahead of the arguments passed on to the base, so
        /// callers set it once here; nothing checks it, so null or empty is stored as given.
        /// </summary>
        public MoreItem(string parentGroupName, PlaceItem detail, ChannelsType channel, string channelID, object theme)
            : base(detail, channel, channelID, theme) {
            // Stored as a data member, so it is written out and read back with the item when the
            // hub is saved.
            this.parentGroupName=parentGroupName;
        }

        #endregion

        #region Public methods
        #endregion //class MoreItem
    }
}
