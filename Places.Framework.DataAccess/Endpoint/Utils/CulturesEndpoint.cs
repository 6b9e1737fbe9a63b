/*
 * Builds a request with SecurityType.None for the cultures of the given place, sent under key
 * place.
 */
namespace Places.Framework.DataAccess.Endpoint.Utils
{
    public sealed class CulturesEndpoint : PlacesEndpoint
    {
        public CulturesEndpoint(string place)
            : base(SecurityType.None, "/places/cultures")
        {
            Parameters.Add("place", place);
        }
    }
}
