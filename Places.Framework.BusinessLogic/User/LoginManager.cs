using Places.Framework.DataAccess.User;
using Places.Framework.Model.User;
using Places.Framework.Model;
using System;
using System.Threading.Tasks;

namespace Places.Framework.BusinessLogic.User
{
    /// <summary>
    /// Single shared holder of the sign-in state. A positive check is reused for five minutes. A
    /// negative one is never reused.
    /// </summary>
    public class LoginManager
    {
        #region private variables

        private static LoginManager Instance;

        /// <summary>
        /// Gets or sets the last time that the user logged in was checked
        /// </summary>
        /// <value>The last time check valid user.</value>
        private DateTime LastTimeCheckValidUser { get; set; }

        /// <summary>
        /// Holds if the user is logged in or not
        /// </summary>
        private bool _isUserLogged { get; set; }

        #endregion private variables

        #region public properties

        public Places.Framework.Model.User.User UserLogged { get; set; }

        #endregion public properties

        #region public methods

        /// <summary>
        /// Creates the instance on the first call and returns that same instance afterwards.
        /// </summary>
        public static LoginManager GetInstance()
        {
            if (Instance == null)
            {
                Instance = new LoginManager();
            }

            return Instance;
        }

        public async Task<bool> IsUserLogged()
        {
            try
            {
                // check if it is already set that the user is logged after last login check
                // and that the last login check was done less than 5 minutes ago
                if (_isUserLogged && LastTimeCheckValidUser.CompareTo(DateTime.Now.AddMinutes(-5)) >= 0)
                {
                    // If the last good check was at 10:00, a call at 10:04 returns here without a
                    // request, and a call at 10:06 asks the server again.
                    return true;
                }

                // request user info to server in order to check if it's logged in right now
                await UserInfo();

                // check if result is positive or negative. No differences between error or other results.
                if (UserLogged == null)
                {
                    // An Ok response without a user also lands here and counts as signed out.
                    _isUserLogged = false;
                    return false;
                }
                else
                {
                    _isUserLogged = true;
                    return true;
                }
            }
            catch
            {
                // Exceptions from the data layer reach the caller, and the flag and user keep the
                // values they had before the failure.
                throw;
            }
        }

        #endregion public methods

        #region private methods

        /// <summary>
        /// Private default constructor, use GetInstance to get an instance of this class
        /// </summary>
        private LoginManager()
        {
            // The timestamp is set, but the flag stays false, so the first check still goes to the
            // server.
            LastTimeCheckValidUser = DateTime.Now;
            UserLogged = null;
        }

        /// <summary>
        /// Logs in with the given information
        /// </summary>
        /// <returns><c>true</c> if the user is logged in afterwards, <c>false</c> otherwise.</returns>
        public async Task<bool> Login(string username, string password)
        {
            try
            {
                // get the data access for user (at the moment this is the only one)
                IUserDal UserDal = new UserJsonDal();

                // communicate with the dal to update in the DB and keep track of the API response
                ResponseDocument<UserResponse> ApiResponse = await UserDal.Login(username, password);

                // checks if there is any error with the API
                if (ApiResponse.Response.Status == Model.ResponseStatusType.Ok)
                {
                    // set login status and last time the user info was checked
                    _isUserLogged = true;
                    // If the info request that follows is not Ok, it clears the flag again. The
                    // final IsUserLogged call then asks the server once more.
                    LastTimeCheckValidUser = DateTime.Now;

                    // when the user logins, update the status and check the user info again (name, role, etc)
                    await UserInfo();
                }
                else
                {
                    _isUserLogged = false;
                    UserLogged = null;
                }

                // finally it checks again if the user is logged in or not
                return await IsUserLogged();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Logs out the user.
        /// </summary>
        /// <returns><c>true</c> if the user is still logged in, <c>false</c> otherwise.</returns>
        public async Task<bool> Logout()
        {
            // The flag is cleared before IsUserLogged runs so the five-minute cache is skipped and
            // the answer comes from the server. UserLogged is only cleared if that request is not
            // Ok.
            try
            {
                // get the data access for user (at the moment this is the only one)
                IUserDal UserDal = new UserJsonDal();

                // communicate with the dal to update in the DB and keep track of the API response
                await UserDal.Logout();

                // force to set logged in as false
                _isUserLogged = false;

                // check again on the server if the user is still logged in
                return await IsUserLogged();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Gets info on the server as to if the user is logged in or not
        /// </summary>
        private async Task UserInfo()
        {
            try
            {
                // get the data access for user (at the moment this is the only one)
                IUserDal UserDal = new UserJsonDal();

                // communicate with the dal to update in the DB and keep track of the API response
                ResponseDocument<UserResponse> ApiResponse = await UserDal.GetInfo();

                // checks if there is any error with the API
                if (ApiResponse.Response.Status == Model.ResponseStatusType.Ok)
                {
                    // Only an Ok response refreshes the timestamp that the cache in IsUserLogged
                    // relies on.
                    _isUserLogged = true;
                    LastTimeCheckValidUser = DateTime.Now;
                    UserLogged = ApiResponse.Response.User;
                }
                else
                {
                    _isUserLogged = false;
                    UserLogged = null;
                }
            }
            catch
            {
                throw;
            }
        }

        #endregion private methods
    }
}
