/*
 * Checks whether an error list holds an error with a given code, returning false instead of
 * throwing when the code is empty or the list or its Errors are null.
 */
using System.Linq;
using Places.Framework.Model;

namespace Places.Framework.BusinessLogic
{
    public static class ErrorsListExtension
    {
        public static bool HasError(this ErrorsList errorList, string code)
        {
            if (string.IsNullOrEmpty(code))
            {
                return false;
            }
            if (errorList == null)
            {
                return false;
            }
            if (errorList.Errors == null)
            {
                return false;
            }

            // Uses case-sensitive string equality on each error's Code.
            return errorList.Errors.Where(error => error.Code.Equals(code)).Count() > 0;
        }
    }
}
