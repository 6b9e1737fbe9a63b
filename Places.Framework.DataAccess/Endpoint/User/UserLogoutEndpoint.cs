/*
 * Names the Protected logout path, and no parameters are added.
 */
namespace Places.Framework.DataAccess.Endpoint.User
{
    public sealed class UserLogoutEndpoint : PlacesEndpoint
    {
        public UserLogoutEndpoint() : base(SecurityType.Protected, "/user/logout")
        {
        }
    }
}
