/*
 * Defines a sealed hub item kind for forecast data that adds no state or behavior of its own; its
 * constructor hands every argument unchanged to HubItem.
 */
using Places.Framework.BusinessLogic;
using Places.Framework.Model;

namespace Places.Tapas.UI.Model {
    /// <summary>
    /// Forecast data
    /// </summary>
    public sealed class ForecastHubItem : HubItem {
        #region Constructors

        public ForecastHubItem(PlaceItem detail, ChannelsType channel, string channelID, object theme)
            : base(detail, channel, channelID, theme) {
        }

        #endregion

        #region Public methods
        #endregion //class ForecastHubItem
    }
}
