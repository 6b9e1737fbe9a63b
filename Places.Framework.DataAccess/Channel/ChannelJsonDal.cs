/*
 * Fetches channel lists for the home view, one method per category. Each method wraps its own
 * endpoint object in a new PlacesRequest typed to ChannelsResponse, awaits GetResponse and returns
 * the ResponseDocument unchanged. The class has no fields, so calls share no state here and need
 * no set order.
 */
using System.Threading.Tasks;
using Places.Framework.DataAccess.Endpoint.Channel;
using Places.Framework.DataAccess.Endpoint.Channel.Home;
using Places.Framework.Model;

namespace Places.Framework.DataAccess.Channel
{
    /// <summary>
    /// Methods differ only in the endpoint type they pass. Adding a category takes a new endpoint
    /// class and one more method of this shape.
    /// </summary>
    public sealed class ChannelJsonDal : IChannelDal
    {
        /// <summary>
        /// The request and endpoint are rebuilt on every call, so nothing is cached. Nothing
        /// catches exceptions, so any thrown by GetResponse reach the caller.
        /// </summary>
        public async Task<ResponseDocument<ChannelsResponse>> GetMusicChannelsForHome()
        {
            return await new PlacesRequest<ChannelsResponse>(new MusicEndpoint()).GetResponse();
        }

        public async Task<ResponseDocument<ChannelsResponse>> GetVideoChannelsForHome()
        {
            return await new PlacesRequest<ChannelsResponse>(new VideoEndpoint()).GetResponse();
        }

        public async Task<ResponseDocument<ChannelsResponse>> GetBookChannelsForHome()
        {
            return await new PlacesRequest<ChannelsResponse>(new BookEndpoint()).GetResponse();
        }

        public async Task<ResponseDocument<ChannelsResponse>> GetGameChannelsForHome()
        {
            return await new PlacesRequest<ChannelsResponse>(new GameEndpoint()).GetResponse();
        }

        public async Task<ResponseDocument<ChannelsResponse>> GetTopPicksChannelsForHome()
        {
            return await new PlacesRequest<ChannelsResponse>(new TopPicksEndpoint()).GetResponse();
        }

        public async Task<ResponseDocument<ChannelsResponse>> GetSoftwareChannelsForHome()
        {
            return await new PlacesRequest<ChannelsResponse>(new SoftwareEndpoint()).GetResponse();
        }

        public async Task<ResponseDocument<ChannelsResponse>> GetProductChannelsForHome()
        {
            return await new PlacesRequest<ChannelsResponse>(new ProductEndpoint()).GetResponse();
        }

        public async Task<ResponseDocument<ChannelsResponse>> GetSupportChannelsForHome()
        {
            return await new PlacesRequest<ChannelsResponse>(new SupportEndpoint()).GetResponse();
        }

        public async Task<ResponseDocument<ChannelsResponse>> GetServiceChannelsForHome()
        {
            // The endpoint instance is the only input that varies, so it alone selects which
            // channel list is requested.
            return await new PlacesRequest<ChannelsResponse>(new ServiceEndpoint()).GetResponse();
        }
    }
}
