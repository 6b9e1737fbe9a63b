/*
 * Lists the Viewster streaming URL kinds, each tagged with a short string.
 * IVideoDal.GetStreamingUrl takes one of these.
 */
namespace Places.Framework.DataAccess.Endpoint.Video.Viewster
{
    using Ixrinor.Foundation.Core.Enumeration;

    public enum StreamingUrlType
    {
        [StringValue("fre")]
        Free,

        [StringValue("adv")]
        Advertised
    }
}
