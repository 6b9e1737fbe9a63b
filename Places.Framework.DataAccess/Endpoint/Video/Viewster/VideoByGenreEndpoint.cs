/*
 * Builds the public request for the videos of one genre by genre id, paged, with no sort or offer
 * type options.
 */
namespace Places.Framework.DataAccess.Endpoint.Video.Viewster
{
    public sealed class VideoByGenreEndpoint : PlacesEndpoint
    {
        public VideoByGenreEndpoint(string genreId, int page, int pageSize) : base(SecurityType.Public, "/places/video/viewster/bygenre")
        {
            Parameters.Add("genreId", genreId);
            Parameters.Add("page", page.ToString());
            Parameters.Add("pageSize", pageSize.ToString());
        }
    }
}
