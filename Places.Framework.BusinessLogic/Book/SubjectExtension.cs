/*
 * Extension methods that route a Subject to data access, building a new data-access object on each
 * call: one returns a page of the subject list, the other a sorted page of books for the subject's
 * Id.
 */
using Places.Framework.DataAccess.Book;
using Places.Framework.Model;
using Places.Framework.Model.Book;
using System.Threading.Tasks;

namespace Places.Framework.BusinessLogic.Book
{
	public static class SubjectExtension
	{
		/// <summary>
		/// The subject's fields are never read, so every Subject gets the same page.
		/// </summary>
		public static async Task<ResponseDocument<SubjectsResponse>> Get(this Subject subject, int page, int pageSize)
		{
			ISubjectDal subjectJsonDal = new SubjectJsonDal();

			return await subjectJsonDal.GetSubjects(page, pageSize);
		}

		public static async Task<ResponseDocument<BooksResponse>> GetBooks(this Subject subject, OrderField orderField,
			OrderDirection orderDirection, int page, int pageSize)
		{
			IBookDal bookJsonDal = new BookJsonDal();
			return await bookJsonDal.GetBySubject(subject.Id, orderField, orderDirection, page, pageSize);
		}
	}
}
