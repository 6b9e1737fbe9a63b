/*
 * Wrapper for a book's prices member, read by Book.Prices.
 */
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace Places.Framework.Model.Book
{
    [DataContract(Name = "prices")]
    sealed class PricesList
    {
        [DataMember(Name = "price")]
        internal List<Price> Prices { get; set; }
    }
}
