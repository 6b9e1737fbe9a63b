/*
 * Builds the public video detail request by video id, and the device type is added as its string
 * value only when one is given.
 */
using Ixrinor.Foundation.Core.Enumeration;

namespace Places.Framework.DataAccess.Endpoint.Video.Viewster
{
    public sealed class DetailEndpoint : PlacesEndpoint
    {
        public DetailEndpoint(string videoId, DeviceType? deviceType) : base(SecurityType.Public, "/places/video/viewster/detail")
        {
            Parameters.Add("videoId", videoId);
            if (deviceType != null)
            {
                Parameters.Add("deviceType", deviceType.GetStringValue());
            }
        }
    }
}
