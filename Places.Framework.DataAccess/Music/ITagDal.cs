/*
 * Declares one parameterless asynchronous fetch of music tags as a TagsResponse document.
 */
namespace Places.Framework.DataAccess.Music
{
    using System.Threading.Tasks;
    using Places.Framework.Model;

    public interface ITagDal
    {
        Task<ResponseDocument<TagsResponse>> GetTags();
    }
}
