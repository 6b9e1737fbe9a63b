/*
 * Response whose books member carries one page of books.
 */
using System.Runtime.Serialization;

namespace Places.Framework.Model.Book
{
    [DataContract(Name = "response")]
    public sealed class BooksResponse : Response
    {
		[DataMember(Name="books")]
		public BooksResponsePage Books { get; set; }
	}
}
