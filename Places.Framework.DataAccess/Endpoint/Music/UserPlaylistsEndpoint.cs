/*
 * Names the Protected path that lists the user's playlists, and no parameters are added.
 */
namespace Places.Framework.DataAccess.Endpoint.Music
{
    public sealed class UserPlaylistsEndpoint : PlacesEndpoint
    {
        public UserPlaylistsEndpoint()
            : base(SecurityType.Protected, "/places/user/playlist")
        {
        }
    }
}
