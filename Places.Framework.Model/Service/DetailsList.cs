/*
 * Holds the raw detail entries of a service, which Service groups by name.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;


namespace Places.Framework.Model.Service
{
	[DataContract(Name = "details")]
	sealed class DetailsList
	{
		[DataMember(Name = "detail")]
		internal List<Detail> Details
		{
			get; set;
		}
	}
}
