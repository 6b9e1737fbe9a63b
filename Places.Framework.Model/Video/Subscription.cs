/*
 * Subscription offer read from a video's "subscription" JSON list; Video turns each one into a
 * Price, treating Type "1" as rent and any other value as buy.
 */
using System.Runtime.Serialization;

namespace Places.Framework.Model.Video
{
    [DataContract(Name = "subscription")]
    internal sealed class Subscription
    {
        [DataMember(Name = "type")]
        internal string Type { get; set; }
        [DataMember(Name = "currency")]
        internal string Currency { get; set; }
        [DataMember(Name = "price")]
        internal double Value { get; set; }
        [DataMember(Name = "locale")]
        internal string Language { get; set; }
    }
}
