/*
 * Collects the values that share one group name. Service builds these from raw details.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;


namespace Places.Framework.Model.Service
{
	[DataContract]
    public sealed class DetailGroup
    {
		public string Name
		{
			get; set;
		}

		public List<string> Details
		{
			get; set;
		}
    }
}
