using Places.Framework.DataAccess.Endpoint;
using Places.Framework.Model;

namespace Places.Framework.DataAccess.Endpoint.Game
{
    /// <summary>
    /// Family game endpoint wrapper.
    /// </summary>
    public sealed class FamilyEndpoint : PlacesEndpoint
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FamilyEndpoint"/> class.
        /// </summary>
        public FamilyEndpoint() : base(SecurityType.Public, "/places/tapas/game/new")
        {
            // The same game path, with the type fixed to "family".
            this.Parameters.Add("type", "family");
        }
    }
}
