/*
 * Fetches the applications list by creating a new SoftwareJsonDal on each call and returning its
 * awaited response unchanged; the Application it extends is not read.
 */
namespace Places.Framework.BusinessLogic.Software
{
    using Places.Framework.DataAccess.Software;
    using Places.Framework.Model;
    using Places.Framework.Model.Software;
    using System.Threading.Tasks;

    public static class ApplicationExtension
    {
        public static async Task<ResponseDocument<ApplicationsResponse>> Get(this Application application)
        {
            ISoftwareDal softwareDal = new SoftwareJsonDal();
            return await softwareDal.Get();
        }
    }
}
