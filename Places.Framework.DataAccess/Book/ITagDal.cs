/*
 * Declares one parameterless asynchronous fetch of book tags as a TagsResponse document.
 */
namespace Places.Framework.DataAccess.Book
{
    using System.Threading.Tasks;
    using Places.Framework.Model;

    public interface ITagDal
    {
        Task<ResponseDocument<TagsResponse>> GetTags();
    }
}
