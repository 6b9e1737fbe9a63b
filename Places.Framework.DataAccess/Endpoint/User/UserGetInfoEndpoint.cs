/*
 * Names the Protected user info path, and the request carries no parameters.
 */
namespace Places.Framework.DataAccess.Endpoint.User
{
    public sealed class UserGetInfoEndpoint : PlacesEndpoint
    {
        public UserGetInfoEndpoint()
            : base(SecurityType.Protected, "/user/get")
        {
        }
    }
}
