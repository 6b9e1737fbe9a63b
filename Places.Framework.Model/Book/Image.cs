/*
 * One image: a URL plus size text, which Book parses as a number to order images.
 */
using System.Runtime.Serialization;


namespace Places.Framework.Model.Book
{
    [DataContract(Name = "image")]
    sealed class Image
    {
        [DataMember(Name = "url")]
        internal string Url { get; set; }

        [DataMember(Name = "size")]
        internal string Size { get; set; }
    }
}
