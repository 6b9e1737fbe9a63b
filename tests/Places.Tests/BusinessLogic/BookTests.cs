/*
 * Runs the book calls of the business layer against the shared test service and its data,
 * comparing what comes back as comma-joined ids from Server.Ids. The class sits in the Places
 * collection, so xUnit runs it one test at a time alongside the other classes that share the
 * service, the settings and the login.
 */
using System.Linq;
using System.Threading.Tasks;
using Places.Framework.BusinessLogic.Book;
using Places.Framework.Model;
using Places.Framework.Model.Book;
using Xunit;
using static Places.Tests.BusinessLogic.Server;

namespace Places.Tests.BusinessLogic
{
    /// <summary>B4: books: highlights, searches, details, subjects and tags.</summary>
    [Collection("Places")]
    public class BookTests
    {
        /// <summary>
        /// Every ordered call below sorts by title, ascending, and the expected id lists depend on
        /// that order.
        /// </summary>
        const OrderField Title = OrderField.Title;
        const OrderDirection Up = OrderDirection.Ascending;

        [Fact]
        public async Task Books_HighlightsSearchesDetailsSubjectsAndTags()
        {
            var book = new Book();
            // Details come back as a list of books; Single makes the test fail unless b3 yields
            // exactly one.
            var detail = (await new Book { Id = "b3" }.GetDetails()).Response.Books.Books.Single();

            Assert.Equal("b1,b2", Ids((await book.GetHighlights(1, 10)).Response.Books.Books));
            // A plain search is expected to match more widely than the title-only and author-only
            // searches, which find one book each.
            Assert.Equal("b1,b3", Ids((await book.Search("laura", Title, Up, 1, 10)).Response.Books.Books));
            Assert.Equal("b2", Ids((await book.SearchByTitle("roads", Title, Up, 1, 10)).Response.Books.Books));
            Assert.Equal("b2", Ids((await book.SearchByAuthor("verdi", Title, Up, 1, 10)).Response.Books.Books));
            Assert.Equal("Winter Letters by Laura Bianchi", detail.Name + " by " + detail.Authors.Single());
            Assert.Equal("FIC,HIS", Ids((await new Subject().Get(1, 10)).Response.Subjects.Subjects));
            Assert.Equal("b1,b3", Ids((await new Subject { Id = "FIC" }.GetBooks(Title, Up, 1, 10)).Response.Books.Books));
            Assert.Equal("classic,travel", Ids((await new Tag().Get()).Response.Tags.Tags));
            Assert.Equal("b2,b3", Ids((await new Tag { Id = "travel" }.GetBooks(Title, Up, 1, 10)).Response.Books.Books));
        }

        [Fact]
        public async Task Books_ComePagedInTheAskedOrder_NoneForAQueryMatchingNothing_ErrorForAnUnknownId()
        {
            // An empty query is expected to match all three books. In descending title order with
            // pages of two, page 2 holds only the third book, expected to be b2.
            var page = (await new Book().Search("", Title, OrderDirection.Descending, 2, 2)).Response.Books;
            var none = await new Book().Search("atlantis", Title, Up, 1, 10);
            var unknown = await new Book { Id = "b9" }.GetDetails();

            Assert.Equal("b2 of 3", Ids(page.Books) + " of " + page.TotalItems);
            // A query that matches nothing still comes back Ok, with an empty list; only the
            // unknown id below is an error.
            Assert.Equal(ResponseStatusType.Ok, none.Response.Status);
            Assert.Empty(none.Response.Books.Books);
            Assert.Equal(ResponseStatusType.Error, unknown.Response.Status);
        }
    }
}
