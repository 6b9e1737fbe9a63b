/*
 * Wrapper for a book's notes member, holding the notes in received order.
 */
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace Places.Framework.Model.Book
{
    [DataContract(Name = "notes")]
    sealed class NotesList
    {
        [DataMember(Name = "note")]
        internal List<Note> Notes { get; set; }
    }
}
