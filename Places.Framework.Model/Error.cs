using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Places.Framework.Model
{
	// ATTENTION: XmlElement objects must be in alphabetical order, since they need to be retrieved in that way
	[DataContract(Name = "error")]
	public sealed class Error
	{
		/// <summary>
		/// "errorMessage" is the wire name; the C# property is Message.
		/// </summary>
		[DataMember(Name = "code")]
		public string Code { get; set; }
		[DataMember(Name = "errorMessage")]
		public string Message { get; set; }
	}

	// ATTENTION: XmlElement objects must be in alphabetical order, since they need to be retrieved in that way
	[DataContract(Name = "errors")]
	public sealed class ErrorsList
	{
		/// <summary>
		/// Each element of the "error" array becomes one Error.
		/// </summary>
		[DataMember(Name = "error")]
		public List<Error> Errors { get; set; }

	}
}
