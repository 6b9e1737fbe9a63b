/*
 * Fetches applications by pairing the Software namespace's GetEndpoint with a PlacesRequest typed
 * to ApplicationsResponse and returning its ResponseDocument unchanged.
 */
namespace Places.Framework.DataAccess.Software
{
    using System.Threading.Tasks;
    using Places.Framework.DataAccess.Endpoint.Software;
    using Places.Framework.Model;
    using Places.Framework.Model.Software;

    public sealed class SoftwareJsonDal : ISoftwareDal
    {
        /// <returns>a Task&lt;ResponseDocument&lt;ApplicationsResponse&gt;&gt; value</returns>
        public async Task<ResponseDocument<ApplicationsResponse>> Get()
        {
            // The using directive resolves GetEndpoint to the Software variant, and a new request
            // is made on each call.
            var request = new PlacesRequest<ApplicationsResponse>(new GetEndpoint());

            return await request.GetResponse();
        }
    }
}
