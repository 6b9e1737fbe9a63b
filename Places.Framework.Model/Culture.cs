using System.Runtime.Serialization;

namespace Places.Framework.Model
{
	// ATTENTION: XmlElement objects must be in alphabetical order, since they need to be retrieved in that way
	[DataContract(Name = "culture")]
	public sealed class Culture
	{
		/// <summary>
		/// Serialized member names are lowercase to match the server's reply.
		/// </summary>
		[DataMember(Name = "country")]
		public string Country { get; set; }
		[DataMember(Name = "language")]
		public string Language { get; set; }
	}
}
