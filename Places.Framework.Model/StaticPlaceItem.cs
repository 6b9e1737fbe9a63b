/*
 * Adds no members of its own to PlaceItem and cannot be subclassed.
 */
using System.Runtime.Serialization;

namespace Places.Framework.Model
{
	[DataContract]
	public sealed class StaticPlaceItem : PlaceItem
	{
	}
}
