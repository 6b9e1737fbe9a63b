/*
 * Lists client kinds, each tagged with a string value through StringValue.
 */
namespace Places.Framework.DataAccess.Endpoint.Client
{
    using Ixrinor.Foundation.Core.Enumeration;

    public enum ClientType
    {
        [StringValue("device")]
        Device,

        [StringValue("pc")]
        Pc
    }
}
