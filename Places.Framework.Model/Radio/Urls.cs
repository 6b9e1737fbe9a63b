/*
 * Holds a track's streaming addresses; Track.StreamingUrl uses only the first one.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;


namespace Places.Framework.Model.Radio
{
	[DataContract(Name = "urls")]
	sealed class Urls
	{
		[DataMember(Name = "streamingUrl")]
		internal List<StreamingUrl> StreamingUrls
		{
			get; set;
		}
	}
}
