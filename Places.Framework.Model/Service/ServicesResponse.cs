/*
 * Deserializes a service list: the response holds a page under "services", and the page holds the
 * Service entries under "service".
 */
using System.Collections.Generic;
using System.Runtime.Serialization;


namespace Places.Framework.Model.Service
{
	[DataContract(Name = "response")]
    public sealed class ServicesResponse : Response
    {
		[DataMember(Name = "services")]
		public ServicesResponsePage Services
		{
			get; set;
		}
	}

	[DataContract(Name = "services")]
	public sealed class ServicesResponsePage
	{
		[DataMember(Name = "service")]
		public List<Service> Services
		{
			get; set;
		}
	}
}
