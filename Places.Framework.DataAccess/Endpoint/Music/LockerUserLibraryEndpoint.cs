using Foundation = Ixrinor.Foundation.Core;

using Places.Framework.Model.Music;

namespace Places.Framework.DataAccess.Endpoint.Music
{
    /// <summary>
    /// Get User Library endpoint wrapper.
    /// </summary>
    public sealed class LockerUserLibraryEndpoint : PlacesEndpoint
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LockerUserLibraryEndpoint" /> class.
        /// </summary>
        public LockerUserLibraryEndpoint(int page, int pageSize) : base(SecurityType.Protected, "/places/user/locker")
        {
            // This endpoint is Protected and goes over https. Paging values are not validated.
            this.Parameters.Add("page", page.ToString());
            this.Parameters.Add("pageSize", pageSize.ToString());
        }
    }
}
