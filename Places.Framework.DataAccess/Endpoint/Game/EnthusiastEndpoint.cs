using Places.Framework.DataAccess.Endpoint;
using Places.Framework.Model;

namespace Places.Framework.DataAccess.Endpoint.Game
{
    /// <summary>
    /// Enthusiast game endpoint wrapper.
    /// </summary>
    public sealed class EnthusiastEndpoint : PlacesEndpoint
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EnthusiastEndpoint"/> class.
        /// </summary>
        public EnthusiastEndpoint() : base(SecurityType.Public, "/places/tapas/game/new")
        {
            // This uses the same "/places/tapas/game/new" path, with a fixed type of "enthusiast".
            this.Parameters.Add("type", "enthusiast");
        }
    }
}
