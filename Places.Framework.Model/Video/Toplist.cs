/*
 * Named toplist read from JSON as an "id" and a "name", both plain strings that stay null when
 * absent.
 */
using System.Runtime.Serialization;

namespace Places.Framework.Model.Video
{
    [DataContract(Name = "toplist")]
    public sealed class Toplist
    {
        #region Internal properties that are used for deserialize and serialize to JSON

        [DataMember(Name = "id")]
        public string Id { get; set; }

        [DataMember(Name = "name")]
        public string Name { get; set; }

        #endregion
    }
}
