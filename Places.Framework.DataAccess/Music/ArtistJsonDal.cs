using System.Threading.Tasks;
using Places.Framework.DataAccess.Endpoint.Music;
using Places.Framework.Model;
using Places.Framework.Model.Music;

namespace Places.Framework.DataAccess.Music
{
    /// <summary>
    /// Keeps no state, so each call builds its own request from a new endpoint object.
    /// </summary>
    public sealed class ArtistJsonDal : IArtistDal
    {
        public async Task<ResponseDocument<ArtistsResponse>> Search(string query, bool showImages, int page, int pageSize)
        {
            var request = new PlacesRequest<ArtistsResponse>(new ArtistSearchEndpoint(query, showImages, page, pageSize));

            return await request.GetResponse();
        }

        public async Task<ResponseDocument<ArtistsResponse>> Chart(bool showImages, int page, int pageSize)
        {
            var request = new PlacesRequest<ArtistsResponse>(new ArtistChartEndpoint(showImages, page, pageSize));

            return await request.GetResponse();
        }

        /// <summary>
        /// Unlike search and chart, releases take no showImages flag.
        /// </summary>
        public async Task<ResponseDocument<ReleasesResponse>> GetReleases(string artistId, int page, int pageSize)
        {
            var request = new PlacesRequest<ReleasesResponse>(new ArtistReleasesEndpoint(artistId, page, pageSize));

            return await request.GetResponse();
        }
    }
}
