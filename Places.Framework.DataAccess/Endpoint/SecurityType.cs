/*
 * Lists three security levels. Unlike the other enums here, its members carry no string value.
 */
namespace Places.Framework.DataAccess.Endpoint
{
    public enum SecurityType
    {
        None,
        Public,
        Protected
    }
}
