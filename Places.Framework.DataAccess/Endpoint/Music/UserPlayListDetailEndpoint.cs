/*
 * Builds a Protected request for one user playlist by id, and a null id throws when ToString is
 * called on it.
 */
namespace Places.Framework.DataAccess.Endpoint.Music
{
    public sealed class UserPlayListDetailEndpoint : PlacesEndpoint
    {
        public UserPlayListDetailEndpoint(string id)
            : base(SecurityType.Protected, "/places/user/playlist/get")
        {
            Parameters.Add("id", id.ToString());
        }
    }
}
