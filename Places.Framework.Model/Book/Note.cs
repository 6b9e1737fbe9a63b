/*
 * One note: a type code and its text. Book's Description prefers type "01".
 */
using System;
using System.Runtime.Serialization;

namespace Places.Framework.Model.Book
{
    [DataContract(Name = "note")]
    sealed class Note
    {
        [DataMember(Name = "type")]
        internal string Type { get; set; }

        [DataMember(Name = "value")]
        internal string Value { get; set; }
    }
}
