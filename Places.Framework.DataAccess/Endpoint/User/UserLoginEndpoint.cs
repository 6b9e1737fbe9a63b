/*
 * Builds the Protected login request, sending the username and password as given under those two
 * keys.
 */
namespace Places.Framework.DataAccess.Endpoint.User
{
    public sealed class UserLoginEndpoint : PlacesEndpoint
    {
        public UserLoginEndpoint(string username, string password)
            : base(SecurityType.Protected, "/user/login")
        {
            Parameters.Add("username", username);
            Parameters.Add("password", password);
        }
    }
}
