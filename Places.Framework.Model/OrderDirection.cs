/*
 * Sort direction, tagged with "asc" or "desc" as its StringValue string.
 */
using Ixrinor.Foundation.Core.Enumeration;

namespace Places.Framework.Model
{
	public enum OrderDirection
	{
		[StringValue("asc")]
		Ascending, 
		[StringValue("desc")]
		Descending
	}
}
