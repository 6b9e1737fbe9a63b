/*
 * Holds one streaming address read from a track's urls block.
 */
using System.Runtime.Serialization;


namespace Places.Framework.Model.Radio
{
	[DataContract(Name = "streamingUrl")]
	sealed class StreamingUrl
    {
		[DataMember(Name = "url")]
		internal string Url
		{
			get; set;
		}
    }
}
