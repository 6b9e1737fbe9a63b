/*
 * Raw book price. Book copies its currency and value into model prices and leaves the type unused.
 */
using System;
using System.Runtime.Serialization;

namespace Places.Framework.Model.Book
{
    [DataContract(Name = "price")]
    class Price
    {
        [DataMember(Name = "type")]
        internal string Type { get; set; }

		[DataMember(Name = "currency")]
		internal string Currency { get; set; }

		[DataMember(Name = "value")]
		internal double Value { get; set; }
    }
}
