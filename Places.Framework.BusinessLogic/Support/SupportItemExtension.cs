/*
 * Fetches the support items by creating a new SupportJsonDal on each call and returning its
 * awaited response unchanged; the SupportItem it extends is not read.
 */
namespace Places.Framework.BusinessLogic.Support
{
    using Places.Framework.DataAccess.Support;
    using Places.Framework.Model;
    using Places.Framework.Model.Support;
    using System.Threading.Tasks;

    public static class SupportItemExtension
    {
        public static async Task<ResponseDocument<SupportItemsResponse>> Get(this SupportItem supportItem)
        {
            ISupportDal supportDal = new SupportJsonDal();
            return await supportDal.Get();
        }
    }
}
