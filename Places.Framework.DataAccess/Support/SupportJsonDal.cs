/*
 * Fetches support items by pairing the Support namespace's GetEndpoint with a PlacesRequest typed
 * to SupportItemsResponse and returning its ResponseDocument unchanged.
 */
namespace Places.Framework.DataAccess.Support
{
    using System.Threading.Tasks;
    using Places.Framework.DataAccess.Endpoint.Support;
    using Places.Framework.Model;
    using Places.Framework.Model.Support;

    public sealed class SupportJsonDal : ISupportDal
    {
        /// <returns>a Task&lt;ResponseDocument&lt;SupportItemsResponse&gt;&gt; value</returns>
        public async Task<ResponseDocument<SupportItemsResponse>> Get()
        {
            // The using directive resolves GetEndpoint to the Support variant, and a new request
            // is made on each call.
            var request = new PlacesRequest<SupportItemsResponse>(new GetEndpoint());

            return await request.GetResponse();
        }
    }
}
