/*
 * Builds the public genre list request, optionally narrowed by mood, and a null or empty mood
 * leaves the request with no parameters at all.
 */
using System;

namespace Places.Framework.DataAccess.Endpoint.Radio
{
    public sealed class GenresEndpoint : PlacesEndpoint
    {
        public GenresEndpoint(string mood)
            : base(SecurityType.Public, "/places/music/personalradio/genre")
        {
            if (!String.IsNullOrEmpty(mood))
            {
                Parameters.Add("mood", mood);
            }
        }
    }
}
