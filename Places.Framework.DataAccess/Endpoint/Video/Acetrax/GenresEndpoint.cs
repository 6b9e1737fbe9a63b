/*
 * Names the public video genre list path, and no parameters are added.
 */
namespace Places.Framework.DataAccess.Endpoint.Video.Acetrax
{
    public sealed class GenresEndpoint : PlacesEndpoint
    {
        public GenresEndpoint() : base(SecurityType.Public, "/places/video/acetrax/genres")
        {
        }
    }
}
