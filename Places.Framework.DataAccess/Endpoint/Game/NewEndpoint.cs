using Places.Framework.DataAccess.Endpoint;
using Places.Framework.Model;

namespace Places.Framework.DataAccess.Endpoint.Game
{
    /// <summary>
    /// New game endpoint wrapper.
    /// </summary>
    public sealed class NewEndpoint : PlacesEndpoint
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NewEndpoint"/> class.
        /// </summary>
        public NewEndpoint() : base(SecurityType.Public, "/places/tapas/game/new")
        { }
    }
}
