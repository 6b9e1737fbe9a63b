/*
 * Fetches services by pairing the Service namespace's GetEndpoint with a PlacesRequest typed to
 * ServicesResponse and passing back its ResponseDocument.
 */
namespace Places.Framework.DataAccess.Service
{
    using System.Threading.Tasks;
    using Places.Framework.DataAccess.Endpoint.Service;
    using Places.Framework.Model;
    using Places.Framework.Model.Service;

    public sealed class ServiceJsonDal : IServiceDal
    {
        /// <returns>a Task&lt;ResponseDocument&lt;ServicesResponse&gt;&gt; value</returns>
        public async Task<ResponseDocument<ServicesResponse>> Get()
        {
            // A new request is built on each call, since the class holds no state.
            var request = new PlacesRequest<ServicesResponse>(new GetEndpoint());

            return await request.GetResponse();
        }
    }
}
