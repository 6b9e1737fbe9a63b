/*
 * Lists Viewster device kinds, each tagged with a short string through StringValue.
 */
namespace Places.Framework.DataAccess.Endpoint.Video.Viewster
{
    using Ixrinor.Foundation.Core.Enumeration;

    public enum DeviceType
    {
        [StringValue("pc")]
        Pc,

        [StringValue("mbl")]
        Mbl
    }
}
