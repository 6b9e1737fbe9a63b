/*
 * Outcome of a response: Ok, which is the default value, or Error.
 */
namespace Places.Framework.Model
{
    public enum ResponseStatusType
    {
        Ok,
        Error
    }
}
