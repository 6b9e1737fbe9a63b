/*
 * Declares one parameterless asynchronous fetch of services as a ServicesResponse document.
 */
namespace Places.Framework.DataAccess.Service
{
    using System.Threading.Tasks;
    using Places.Framework.Model;
    using Places.Framework.Model.Service;

    public interface IServiceDal
    {
        Task<ResponseDocument<ServicesResponse>> Get();
    }
}
