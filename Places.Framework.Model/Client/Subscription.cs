/*
 * Data contract with six string members, serialized under their own property names because no
 * DataMember sets a Name.
 */
using System.Runtime.Serialization;

namespace Places.Framework.Model.Client
{
	[DataContract]
	public class Subscription
	{
		[DataMember]
		public string Country { get; set; }

		[DataMember]
		public string Url { get; set; }

		[DataMember]
		public string ApplicationSid { get; set; }

		[DataMember]
		public string ModelName { get; set; }

		[DataMember]
		public string SerialNumber { get; set; }

		[DataMember]
		public string PartNumber { get; set; }
	}
}
