/*
 * Declares login, logout and account info calls, all returning a UserResponse document. Only Login
 * takes credentials.
 */
namespace Places.Framework.DataAccess.User
{
    using System.Threading.Tasks;
    using Places.Framework.Model;
    using Places.Framework.Model.User;

    public interface IUserDal
    {
        Task<ResponseDocument<UserResponse>> Login(string username, string password);
        Task<ResponseDocument<UserResponse>> Logout();
        Task<ResponseDocument<UserResponse>> GetInfo();
    }
}
