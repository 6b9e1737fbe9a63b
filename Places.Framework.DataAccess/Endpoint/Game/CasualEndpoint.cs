using Places.Framework.DataAccess.Endpoint;
using Places.Framework.Model;

namespace Places.Framework.DataAccess.Endpoint.Game
{
    /// <summary>
    /// Casual game endpoint wrapper.
    /// </summary>
    public sealed class CasualEndpoint : PlacesEndpoint
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CasualEndpoint"/> class.
        /// </summary>
        public CasualEndpoint() : base(SecurityType.Public, "/places/tapas/game/new")
        {
            // This shares its path with the other game endpoints; only the "type" value tells them
            // apart.
            this.Parameters.Add("type", "casual");
        }
    }
}
