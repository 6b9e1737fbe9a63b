/*
 * Holds one raw detail from a service feed, a group name and a value, which Service later groups.
 */
using System.Runtime.Serialization;


namespace Places.Framework.Model.Service
{
	[DataContract(Name = "detail")]
	sealed class Detail
	{
		[DataMember(Name = "group")]
		internal string Group
		{
			get; set;
		}

		[DataMember(Name = "value")]
		internal string Value
		{
			get; set;
		}
	}
}
