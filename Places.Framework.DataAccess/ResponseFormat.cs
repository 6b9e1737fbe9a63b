/*
 * Lists the response formats, each tagged with its string through StringValue.
 */
namespace Places.Framework.DataAccess
{
    using Ixrinor.Foundation.Core.Enumeration;

    public enum ResponseFormat
    {
        [StringValue("xml")]
        Xml,

        [StringValue("json")]
        Json
    }
}
