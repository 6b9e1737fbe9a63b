/*
 * Builds the public request for release recommendations, seeded by a release id, an artist id, or
 * both, with page and page size always sent.
 */
using System;

namespace Places.Framework.DataAccess.Endpoint.Music
{
    public sealed class ReleaseRecommendEndpoint : PlacesEndpoint
    {
        public ReleaseRecommendEndpoint(string artistId, string releaseId, int page, int pageSize)
            : base(SecurityType.Public, "/places/music/release/recommend")
        {
            // Null or empty ids are left out entirely rather than sent blank, so with both empty
            // only the paging values go out.
            if (!String.IsNullOrEmpty(releaseId))
            {
                Parameters.Add("releaseId", releaseId);
            }
            if (!String.IsNullOrEmpty(artistId))
            {
                Parameters.Add("artistId", artistId);
            }
            Parameters.Add("page", page.ToString());
            Parameters.Add("pageSize", pageSize.ToString());
        }
    }
}
