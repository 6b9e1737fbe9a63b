/*
 * The single platform value, Tapas, tagged with the StringValue string "tapas".
 */
using Ixrinor.Foundation.Core.Enumeration;

namespace Places.Framework.Model
{
	public enum Platform
	{
		[StringValue("tapas")]
		Tapas
	}
}
