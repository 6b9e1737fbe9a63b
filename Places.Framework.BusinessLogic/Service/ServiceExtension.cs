/*
 * Fetches the services list by creating a new ServiceJsonDal on each call and returning its
 * awaited response unchanged; the Service it extends is not read.
 */
namespace Places.Framework.BusinessLogic.Service
{
    using Places.Framework.Model;
    using Places.Framework.Model.Service;
    using Places.Framework.DataAccess.Service;
    using System.Threading.Tasks;

    public static class ServiceExtension
    {
        public static async Task<ResponseDocument<ServicesResponse>> Get(this Service service)
        {
            IServiceDal serviceDal = new ServiceJsonDal();
            return await serviceDal.Get();
        }
    }
}
