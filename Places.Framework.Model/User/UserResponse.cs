/*
 * Response type whose JSON "user" member deserializes into a User profile.
 */
using Places.Framework.Model;

using System.Runtime.Serialization;

namespace Places.Framework.Model.User
{
	[DataContract(Name = "response")]
	public sealed class UserResponse : Response
	{
		[DataMember(Name = "user")]
		public User User { get; set; }
	}
}
