/*
 * One page of books, with paging data from ResponsePage.
 */
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace Places.Framework.Model.Book
{
	[DataContract(Name = "books")]
	public sealed class BooksResponsePage : ResponsePage
	{
		[DataMember(Name = "book")]
		public List<Book> Books {get;set;}
	}
}
