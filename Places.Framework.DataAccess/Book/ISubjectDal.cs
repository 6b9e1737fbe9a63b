/*
 * Declares a paged asynchronous fetch of book subjects, returned as a SubjectsResponse document.
 */
namespace Places.Framework.DataAccess.Book
{
    using System.Threading.Tasks;
    using Places.Framework.Model;
    using Places.Framework.Model.Book;

    public interface ISubjectDal
    {
        Task<ResponseDocument<SubjectsResponse>> GetSubjects(int page, int pageSize);
    }
}
