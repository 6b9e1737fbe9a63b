/*
 * Builds the public video detail request, and the video id is sent under the key id.
 */
namespace Places.Framework.DataAccess.Endpoint.Video.Acetrax
{
    public sealed class DetailEndpoint : PlacesEndpoint
    {
        public DetailEndpoint(string videoId) : base(SecurityType.Public, "/places/video/acetrax/detail")
        {
            Parameters.Add("id", videoId);
        }
    }
}
