/*
 * Builds the public request for videos similar to one movie, sent by movie id with page and page
 * size.
 */
namespace Places.Framework.DataAccess.Endpoint.Video.Viewster
{
    public sealed class SimilarEndpoint : PlacesEndpoint
    {
        public SimilarEndpoint(string movieId, int page, int pageSize) : base(SecurityType.Public, "/places/video/viewster/similar")
        {
            Parameters.Add("movieId", movieId);
            Parameters.Add("page", page.ToString());
            Parameters.Add("pageSize", pageSize.ToString());
        }
    }
}
