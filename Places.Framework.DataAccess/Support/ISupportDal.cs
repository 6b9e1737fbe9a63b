/*
 * Declares one parameterless asynchronous fetch of support items as a SupportItemsResponse
 * document.
 */
namespace Places.Framework.DataAccess.Support
{
    using System.Threading.Tasks;
    using Places.Framework.Model;
    using Places.Framework.Model.Support;

    public interface ISupportDal
    {
        Task<ResponseDocument<SupportItemsResponse>> Get();
    }
}
