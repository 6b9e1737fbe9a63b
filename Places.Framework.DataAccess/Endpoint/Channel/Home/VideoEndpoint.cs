using Places.Framework.DataAccess.Endpoint;
using Places.Framework.Model;

namespace Places.Framework.DataAccess.Endpoint.Channel.Home
{
    /// <summary>
    /// Home channel video endpoint wrapper.
    /// </summary>
    public sealed class VideoEndpoint : PlacesEndpoint
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="VideoEndpoint" /> class.
        /// </summary>
        public VideoEndpoint() : base(SecurityType.Public, "/places/tapas/home/channels/video")
        {
        }
    }
}
