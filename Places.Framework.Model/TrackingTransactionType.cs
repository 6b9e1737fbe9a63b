/*
 * Tracking event kinds; ToString yields the names as written, including their mixed casing.
 */
namespace Places.Framework.Model
{
	public enum TrackingTransactionType
	{
		detail,
		basket_add,
		PlaceLoad,
        SpotLightClick,
        TopPicksClick,
        TapasLoad
	}
}
