using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;

namespace Places.Framework.Model
{
	[DataContract(Name = "response")]
	public sealed class CulturesResponse : Response
	{
		/// <summary>
		/// Wraps the page that holds the culture list.
		/// </summary>
		[DataMember(Name = "cultures")]
		public CulturesResponsePage Cultures { get; set; }
	}

	// ATTENTION: XmlElement objects must be in alphabetical order, since they need to be retrieved in that way
	[DataContract(Name = "cultures")]
	public sealed class CulturesResponsePage : ResponsePage
	{
		/// <summary>
		/// The singular name "culture" maps the JSON array to this list.
		/// </summary>
		[DataMember(Name = "culture")]
		public List<Culture> Cultures { get; set; }
	}
}
