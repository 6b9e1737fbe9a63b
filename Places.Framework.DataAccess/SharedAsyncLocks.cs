/*
 * Exposes one static AsyncLock to the assembly; every read of the property returns that same
 * instance, so all callers share one lock.
 */
namespace Places.Framework.DataAccess
{
    using Ixrinor.Foundation.Core.Task;

    internal static class SharedAsyncLocks
    {
        private static readonly AsyncLock credentialsAcquireAsyncLock = new AsyncLock();

        #region Properties

        internal static AsyncLock CredentialsAcquireLock 
        {
            get { return credentialsAcquireAsyncLock; }
        }

        #endregion
    }
}
