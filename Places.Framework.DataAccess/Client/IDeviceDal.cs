/*
 * Declares asynchronous device calls that each return a DeviceResponse document.
 */
namespace Places.Framework.DataAccess.Client
{
    using System.Threading.Tasks;
    using Places.Framework.Model;
    using Places.Framework.Model.Client;

    public interface IDeviceDal
    {
        Task<ResponseDocument<DeviceResponse>> Get();
        Task<ResponseDocument<DeviceResponse>> UpdateCountry();
        /// <summary>
        /// Unlike UpdateCountry, this call takes the country value from the caller.
        /// </summary>
        Task<ResponseDocument<DeviceResponse>> ForceCountry(string country);
    }
}
