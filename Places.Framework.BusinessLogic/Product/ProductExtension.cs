/*
 * Gets the product list by delegating to a newly created JSON product DAL and returning its
 * response document unchanged; the extended product instance is never read.
 */
using Places.Framework.BusinessLogic.Radio;
using Places.Framework.DataAccess.Product;
using Places.Framework.DataAccess.Radio;
using Places.Framework.Model;
using Places.Framework.Model.Product;
using Places.Framework.Model.Radio;
using System.Threading.Tasks;

namespace Places.Framework.BusinessLogic.Product
{
    public static class ProductExtension
    {
        public static async Task<ResponseDocument<ProductsResponse>> Get(this Model.Product.Product product)
        {
            IProductDal productDal = new ProductJsonDal();
            return await productDal.Get();
        }


    }
}
