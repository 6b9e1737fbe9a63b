/*
 * Gets products by sending a PlacesRequest for ProductsResponse to GetEndpoint in the default JSON
 * format. Credential handling and mapping of network errors are left to PlacesRequest.GetResponse.
 */
using System;
using System.Threading.Tasks;
using Places.Framework.DataAccess.Endpoint;
using Places.Framework.DataAccess.Endpoint.Product;
using Places.Framework.DataAccess.Helpers;
using Places.Framework.Model;
using Places.Framework.Model.Product;

namespace Places.Framework.DataAccess.Product
{
	public sealed class ProductJsonDal : IProductDal
	{
	    #region IProductDal implementation
		
	    public async Task<ResponseDocument<ProductsResponse>> Get()
	    {
	        PlacesRequest<ProductsResponse> request = 
                new PlacesRequest<ProductsResponse>(new GetEndpoint());
	        return await request.GetResponse();
	    }
		
        #endregion 
	}
}
