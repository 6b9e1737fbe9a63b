/*
 * Builds the public request that lists the subgenres of one genre, given by its genre id.
 */
namespace Places.Framework.DataAccess.Endpoint.Radio
{
    public sealed class SubgenresEndpoint : PlacesEndpoint
    {
        public SubgenresEndpoint(string genreId)
            : base(SecurityType.Public, "/places/music/personalradio/genre/subgenre")
        {
            Parameters.Add("genreId", genreId);
        }
    }
}
