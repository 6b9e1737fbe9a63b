/*
 * Book sort fields, each tagged with a StringValue string such as "publication_date" for
 * PublicationDate.
 */
using Ixrinor.Foundation.Core.Enumeration;

namespace Places.Framework.Model.Book
{
    public enum OrderField
	{
		[StringValue("title")]
		Title,
		[StringValue("author")]
		Author,
		[StringValue("price")]
		Price,
		[StringValue("publication_date")]
		PublicationDate
	}
}
