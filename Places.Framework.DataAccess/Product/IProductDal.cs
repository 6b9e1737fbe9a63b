/*
 * Declares one parameterless asynchronous fetch of products as a ProductsResponse document.
 */
namespace Places.Framework.DataAccess.Product
{
    using System.Threading.Tasks;
    using Places.Framework.Model;
    using Places.Framework.Model.Product;

    public interface IProductDal
    {
        Task<ResponseDocument<ProductsResponse>> Get();
    }
}
