using Foundation = Ixrinor.Foundation.Core;

using Places.Framework.Model.Music;

namespace Places.Framework.DataAccess.Endpoint.Music
{
    /// <summary>
    /// Get User Library by release endpoint wrapper.
    /// </summary>
    public sealed class LockerUserLibraryByReleaseEndpoint : PlacesEndpoint
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LockerUserLibraryByReleaseEndpoint" /> class.
        /// </summary>
        public LockerUserLibraryByReleaseEndpoint(int page, int pageSize) : base(SecurityType.Protected, "/places/user/locker/byrelease")
        {
            // This endpoint is Protected, so ToUri builds it with https. Paging is sent unchecked.
            this.Parameters.Add("page", page.ToString());
            this.Parameters.Add("pageSize", pageSize.ToString());
        }
    }
}
