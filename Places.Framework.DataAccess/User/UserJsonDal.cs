/*
 * Wraps three user operations. Each one builds a PlacesRequest typed to UserResponse around its
 * own endpoint and returns the awaited ResponseDocument unchanged. The class keeps no fields, so
 * its calls share no state here, and the class itself enforces no order among them.
 */
namespace Places.Framework.DataAccess.User
{
    using System;
    using System.Threading.Tasks;
    using Places.Framework.DataAccess.Endpoint.User;
    using Places.Framework.Model;
    using UserModel = Places.Framework.Model.User;

    public sealed class UserJsonDal : IUserDal
    {
        /// <param name="username">a string value</param>
        /// <param name="password">a string value</param>
        /// <returns>a Task&lt;ResponseDocument&lt;UserResponse&gt;&gt; value</returns>
        public async Task<ResponseDocument<UserModel.UserResponse>> Login(string username, string password)
        {
            // Username and password go to the login endpoint as given, and this method checks
            // neither, so null or empty values pass straight through.
            var request = new PlacesRequest<UserModel.UserResponse>(new UserLoginEndpoint(username, password));

            return await request.GetResponse();
        }

        /// <returns>a Task&lt;ResponseDocument&lt;UserResponse&gt;&gt; value</returns>
        public async Task<ResponseDocument<UserModel.UserResponse>> Logout()
        {
            // Logout and GetInfo take no arguments, so their endpoints carry no caller data.
            var request = new PlacesRequest<UserModel.UserResponse>(new UserLogoutEndpoint());

            return await request.GetResponse();
        }

        /// <returns>a Task&lt;ResponseDocument&lt;UserResponse&gt;&gt; value</returns>
        public async Task<ResponseDocument<UserModel.UserResponse>> GetInfo()
        {
            var request = new PlacesRequest<UserModel.UserResponse>(new UserGetInfoEndpoint());

            return await request.GetResponse();
        }
    }
}
