/*
 * Names the public music tags path, and the request carries no parameters.
 */
namespace Places.Framework.DataAccess.Endpoint.Music
{
    public sealed class TagsEndpoint : PlacesEndpoint
    {
        public TagsEndpoint()
            : base(SecurityType.Public, "/places/music/tags")
        {
        }
    }
}
