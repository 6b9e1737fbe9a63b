/*
 * Builds the public request for the station of one subgenre, identified by its subgenre id.
 */
namespace Places.Framework.DataAccess.Endpoint.Radio
{
    public sealed class SubgenreStationEndpoint : PlacesEndpoint
    {
        public SubgenreStationEndpoint(string subgenreId)
            : base(SecurityType.Public, "/places/music/personalradio/genre/subgenre/station")
        {
            Parameters.Add("subgenreId", subgenreId);
        }
    }
}
