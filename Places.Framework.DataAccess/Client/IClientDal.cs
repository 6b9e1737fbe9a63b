/*
 * Declares client registration: a ClientType, model, serial number and Platform go in, and a
 * ClientResponse document comes back asynchronously.
 */
namespace Places.Framework.DataAccess.Client
{
    using System.Threading.Tasks;
    using Places.Framework.DataAccess.Endpoint.Client;
    using Places.Framework.Model;
    using Places.Framework.Model.Client;

    public interface IClientDal
    {
        Task<ResponseDocument<ClientResponse>> Register(ClientType type, string model, string serialNumber, Platform platform);
    }
}
