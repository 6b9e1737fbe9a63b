/*
 * Tracking place codes; the members are lowercase, so ToString yields them exactly as written.
 */
namespace Places.Framework.Model
{
	public enum TrackingPlace
	{
		tapasmu,
		tapasvi,
		tapasbo,
		tapasga,
        tapassv,
		tapassw,
		tapassp,
		tapaspr
	}
}
