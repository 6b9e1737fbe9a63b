/*
 * Extension methods on Tag fetch tag and release listings through JSON data-access classes.
 * GetTags ignores the tag instance and cuts the returned list down to pageSize, while GetReleases
 * passes the tag's Id and paging values straight through.
 */
using Places.Framework.DataAccess.Music;
using Places.Framework.Model;
using Places.Framework.Model.Music;
using System.Linq;
using System.Threading.Tasks;

namespace Places.Framework.BusinessLogic.Music
{
    public static class TagExtension
    {
        public static async Task<ResponseDocument<TagsResponse>> GetTags(this Tag tag, int pageSize)
        {
            var tagDal = new TagJsonDal();

            var result = await tagDal.GetTags();
            // Trimming happens only for an Ok status with non-null collections, so a failed
            // response comes back unchanged; for example, 30 tags with a pageSize of 10 keeps the
            // first 10.
            if (result.Response.Status.Equals(ResponseStatusType.Ok) && result.Response.Tags != null && result.Response.Tags.Tags != null && result.Response.Tags.Tags.Count() > pageSize)
            {
                result.Response.Tags.Tags = result.Response.Tags.Tags.Take(pageSize).ToList();
            }
            return result;
        }

        public static async Task<ResponseDocument<ReleasesResponse>> GetReleases(this Tag tag, int page, int pageSize)
        {
            var releaseDal = new ReleaseJsonDal();
            return await releaseDal.GetByTag(tag.Id, page, pageSize);
        }
    }
}
