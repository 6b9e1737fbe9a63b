/*
 * Declares parameterless asynchronous fetches of home-screen channel lists, one per content area.
 * All nine return the same ChannelsResponse document, so callers can handle every area alike.
 */
namespace Places.Framework.DataAccess.Channel
{
    using System.Threading.Tasks;
    using Places.Framework.Model;

    public interface IChannelDal
    {
        Task<ResponseDocument<ChannelsResponse>> GetMusicChannelsForHome();
        Task<ResponseDocument<ChannelsResponse>> GetVideoChannelsForHome();
        Task<ResponseDocument<ChannelsResponse>> GetBookChannelsForHome();
        Task<ResponseDocument<ChannelsResponse>> GetGameChannelsForHome();
        Task<ResponseDocument<ChannelsResponse>> GetTopPicksChannelsForHome();

        /// <summary>
        /// These four follow the same parameterless form as the five above.
        /// </summary>
        Task<ResponseDocument<ChannelsResponse>> GetSoftwareChannelsForHome();
        Task<ResponseDocument<ChannelsResponse>> GetProductChannelsForHome();
        Task<ResponseDocument<ChannelsResponse>> GetSupportChannelsForHome();
        Task<ResponseDocument<ChannelsResponse>> GetServiceChannelsForHome();
    }
}
