/*
 * Client key and secret pair, as received in a response's client member.
 */
using System.Runtime.Serialization;

namespace Places.Framework.Model.Client
{
	[DataContract(Name="client")]
	public sealed class Client
	{
		[DataMember(Name="clientKey")]
		public string Key{get;set;}

		[DataMember(Name="clientSecret")]
		public string Secret{get;set;}
	}
}
