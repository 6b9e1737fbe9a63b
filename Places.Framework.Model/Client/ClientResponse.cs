/*
 * Response whose client member carries the client key and secret.
 */
using System.Runtime.Serialization;

namespace Places.Framework.Model.Client
{
	[DataContract(Name="response")]
	public sealed class ClientResponse : Response
	{
		[DataMember(Name="client")]
		public Client Client { get; set; }
	}
}
