/*
 * How a video can be rented; Unknown is first, so it is the default value.
 */
using Ixrinor.Foundation.Core.Enumeration;

namespace Places.Framework.Model.Video
{
	public enum RentType
	{
		Unknown,
		Free,
		Advertised,
		Subscribable,
		PayPerView
	}
}
