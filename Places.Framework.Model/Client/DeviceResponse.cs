/*
 * Response whose device member carries the device data.
 */
using System.Runtime.Serialization;

namespace Places.Framework.Model.Client
{
	[DataContract(Name="response")]
	public sealed class DeviceResponse : Response
	{
		[DataMember(Name="device")]
		public Device Device { get; set; } 
	}
}
