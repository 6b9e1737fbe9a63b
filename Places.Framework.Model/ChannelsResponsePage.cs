using System.Runtime.Serialization;
using System.Collections.Generic;

namespace Places.Framework.Model
{
	/// <summary>
	/// Holds one page of channels, in the "channel" array.
	/// </summary>
	[DataContract(Name="channels")]
	public sealed class ChannelsResponsePage : ResponsePage
	{
		[DataMember(Name="channel")]
		public List<Channel> Channels { get; set; }
	}
}
