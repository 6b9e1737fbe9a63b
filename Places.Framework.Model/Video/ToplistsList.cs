/*
 * Holds the "toplist" JSON array of Toplist entries, reached through the "toplists" member of
 * ToplistsResponse.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Places.Framework.Model.Video
{
	[DataContract(Name = "toplists")]
	public sealed class ToplistsList
	{
        #region Internal properties that are used for deserialize and serialize to JSON

        [DataMember(Name = "toplist")]
        public List<Toplist> Toplists { get; set; }

        #endregion
	}
}
