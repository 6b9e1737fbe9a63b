/*
 * Declares one parameterless asynchronous fetch of applications as an ApplicationsResponse
 * document.
 */
namespace Places.Framework.DataAccess.Software
{
    using System.Threading.Tasks;
    using Places.Framework.Model;
    using Places.Framework.Model.Software;

    public interface ISoftwareDal
    {
        Task<ResponseDocument<ApplicationsResponse>> Get();
    }
}
