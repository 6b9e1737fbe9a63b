/*
 * Builds the public mood list request, optionally narrowed by genre, and a null or empty genre
 * leaves the request without parameters.
 */
using System;

namespace Places.Framework.DataAccess.Endpoint.Radio
{
    public sealed class MoodsEndpoint : PlacesEndpoint
    {
        public MoodsEndpoint(string genre)
            : base(SecurityType.Public, "/places/music/personalradio/mood")
        {
            if (!String.IsNullOrEmpty(genre))
            {
                Parameters.Add("genre", genre);
            }
        }
    }
}
