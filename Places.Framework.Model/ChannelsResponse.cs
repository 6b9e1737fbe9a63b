using System.Runtime.Serialization;

namespace Places.Framework.Model
{
	/// <summary>
	/// Channel list answer: status, errors and one page of channels.
	/// </summary>
	[DataContract(Name="response")]
	public sealed class ChannelsResponse : Response
	{
		[DataMember(Name="channels")]
		public ChannelsResponsePage Channels { get; set; } 
	}
}
