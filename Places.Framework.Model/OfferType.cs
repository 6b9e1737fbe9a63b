/*
 * Whether a price is for renting or buying; Rent is the default value.
 */
namespace Places.Framework.Model
{
	public enum OfferType
	{
		Rent,
		Buy
	}
}
