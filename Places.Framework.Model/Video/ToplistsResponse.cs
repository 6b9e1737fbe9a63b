/*
 * Response whose "toplists" member deserializes into a ToplistsList that wraps the individual
 * Toplist entries.
 */
using System.Runtime.Serialization;

namespace Places.Framework.Model.Video
{
	[DataContract(Name = "response")]
	public sealed class ToplistsResponse : Response
	{
        #region Internal properties that are used for deserialize and serialize to JSON

        [DataMember(Name = "toplists")]
		public ToplistsList Toplists {get;set;}

        #endregion
	}
}
