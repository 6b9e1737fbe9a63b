/*
 * Deserializes a response that carries a single URL under "url".
 */
using System.Runtime.Serialization;

namespace Places.Framework.Model
{
    [DataContract(Name = "response")]
    public sealed class UrlResponse : Response
    {
        [DataMember(Name = "url")]
        public string Url
        {
            get; set;
        }
    }
}
