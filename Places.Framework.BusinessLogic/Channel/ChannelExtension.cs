namespace Places.Framework.BusinessLogic.Channel
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using Places.Framework.BusinessLogic.Forecast;
    using Places.Framework.DataAccess.Channel;
    using Places.Framework.Model;
    using Places.Framework.Model.Forecast;

    /// <summary>
    /// This static class holds responsibility for retrieving places channel from
    /// the datasource.
    /// </summary>
    public static class ChannelExtension
    {
        /// <summary>
        /// Gets the music channels for home.
        /// </summary>
        /// <param name="channel">The channel.</param>
        /// <returns>The channel response.</returns>
        public static async Task<ResponseDocument<ChannelsResponse>> GetMusicChannelsForHome(this Model.Channel channel)
        {
            // Calls the channel dal to get the channels for the home page.
            IChannelDal channelDal = new ChannelJsonDal();
            // A new data access object is created on every call; no instance is shared between the
            // home screen requests.
            return await channelDal.GetMusicChannelsForHome();
        }

        /// <summary>
        /// Gets the book channels for home.
        /// </summary>
        /// <param name="channel">The channel.</param>
        /// <returns>The response document.</returns>
        public static async Task<ResponseDocument<ChannelsResponse>> GetBookChannelsForHome(this Model.Channel channel)
        {
            // Each home fetch builds its own data access object, so the fetches may run in
            // parallel without sharing state.
            IChannelDal channelDal = new ChannelJsonDal();
            return await channelDal.GetBookChannelsForHome();
        }

        /// <summary>
        /// Gets the game channels for home.
        /// </summary>
        /// <param name="channel">The channel.</param>
        /// <returns>The response document.</returns>
        public static async Task<ResponseDocument<ChannelsResponse>> GetGameChannelsForHome(this Model.Channel channel)
        {
            IChannelDal channelDal = new ChannelJsonDal();
            return await channelDal.GetGameChannelsForHome();
        }

        /// <summary>
        /// Gets the top picks channels for home.
        /// </summary>
        /// <param name="channel">The channel.</param>
        /// <returns>The channel response.</returns>
        public static async Task<ResponseDocument<ChannelsResponse>> GetTopPicksChannelsForHome(this Model.Channel channel)
        {
            // Calls the channel dal to get the channels for the home page.
            IChannelDal channelDal = new ChannelJsonDal();
            // The extended channel is never read; the method only exists as an extension for
            // call-site convenience.
            return await channelDal.GetTopPicksChannelsForHome();
        }

        /// <summary>
        /// Gets the video channels for home.
        /// </summary>
        /// <param name="channel">The channel.</param>
        /// <returns>The response document.</returns>
        public static async Task<ResponseDocument<ChannelsResponse>> GetVideoChannelsForHome(this Model.Channel channel)
        {
            IChannelDal channelDal = new ChannelJsonDal();
            return await channelDal.GetVideoChannelsForHome();
        }

        /// <summary>
        /// Gets the software channels for home.
        /// </summary>
        /// <param name="channel">The channel.</param>
        /// <returns>The response document.</returns>
        public static async Task<ResponseDocument<ChannelsResponse>> GetSoftwareChannelsForHome(this Model.Channel channel)
        {
            IChannelDal channelDal = new ChannelJsonDal();
            return await channelDal.GetSoftwareChannelsForHome();
        }

        /// <summary>
        /// Gets the product channels for home.
        /// </summary>
        /// <param name="channel">The channel.</param>
        /// <returns>The response document.</returns>
        public static async Task<ResponseDocument<ChannelsResponse>> GetProductChannelsForHome(this Model.Channel channel)
        {
            IChannelDal channelDal = new ChannelJsonDal();
            return await channelDal.GetProductChannelsForHome();
        }

        /// <summary>
        /// Gets the support channels for home.
        /// </summary>
        /// <param name="channel">The channel.</param>
        /// <returns>The response document.</returns>
        public static async Task<ResponseDocument<ChannelsResponse>> GetSupportChannelsForHome(this Model.Channel channel)
        {
            IChannelDal channelDal = new ChannelJsonDal();
            return await channelDal.GetSupportChannelsForHome();
        }

        /// <summary>
        /// Gets the service channels for home.
        /// </summary>
        /// <param name="channel">The channel.</param>
        /// <returns>The response document.</returns>
        public static async Task<ResponseDocument<ChannelsResponse>> GetServiceChannelsForHome(this Model.Channel channel)
        {
            IChannelDal channelDal = new ChannelJsonDal();
            return await channelDal.GetServiceChannelsForHome();
        }

        /// <summary>
        /// This method finds the spotlight channels for the response models and returns
        /// the concatenated array.
        /// </summary>
        /// <param name="channels">The channels to be updated.</param>
        /// <param name="responses">The response models.</param>
        /// <returns>The concatenated spotlight channels found.</returns>
        public static Model.Channel[] FilterSpotlight(this Model.Channel[] channels, params ResponseDocument<ChannelsResponse>[] responses)
        {
            // The incoming array is ignored and replaced; the result holds only spotlight channels
            // from the given responses, in argument order. With no responses it is empty, never
            // null.
            channels = new Model.Channel[0];
            IEnumerable<Model.Channel> spotlightChannels;
            foreach (var response in responses)
            {
                // Responses whose page or channel list is null are skipped, but a null response
                // document or a null Response throws.
                if (response.Response.Channels != null && response.Response.Channels.Channels != null)
                {
                    // Only channels flagged IsSpotlight are kept, so a response with channels but
                    // none flagged adds nothing.
                    spotlightChannels = response.Response.Channels.Channels.Where(item => item.IsSpotlight);
                    // Each pass copies the accumulated array, so the total copying grows with the
                    // number of responses times the channels kept so far.
                    channels = channels.Concat(spotlightChannels).ToArray();
                }
            }

            // Returns a new array even when nothing was found, so callers can enumerate the result
            // without a null check.
            return channels;
        }

        /// <summary>
        /// Gets the forecast channel for home.
        /// </summary>
        /// <param name="channel">The channel.</param>
        /// <returns>The response document.</returns>
        public static async Task<ResponseDocument<ChannelsResponse>> GetForecastChannelForHome(this Model.Channel channel)
        {
            // Created before the try so a document is always returned; on failure its Response is
            // left unset, and callers must check it before reading channels.
            ResponseDocument<ChannelsResponse> responseDocument = new ResponseDocument<ChannelsResponse>();

            // Any exception from the forecast call or from a null part of the forecast is
            // swallowed here, including a partly filled forecast channel that is then discarded.
            try
            {
                // Get the forecast response
                ForecastHelper helper = new ForecastHelper();
                // The false argument is passed through to the forecast helper unchanged.
                ResponseDocument<ForecastResponse> response = await helper.GetForecastResponse(false);

                ForecastChannel forecastChannel = new ForecastChannel();
                forecastChannel.Place = Model.Place.Weather;
                forecastChannel.Provider = Model.Provider.AccuWeather;
                // The image name is the icon index followed by .png under the base path, so an
                // IconIndex of 12 gives BaseForecastImagePath + "12.png".
                forecastChannel.ImageUrl = ForecastHelper.BaseForecastImagePath + response.Response.Forecast.CurrentConditions.IconIndex + ".png";
                forecastChannel.Name = response.Response.Forecast.Location.City;
                forecastChannel.Description = response.Response.Forecast.CurrentConditions.Description;
                forecastChannel.Temp = response.Response.Forecast.CurrentConditions.Temperature;
                // Marked as spotlight so FilterSpotlight keeps it when this response is passed in
                // with the others.
                forecastChannel.IsSpotlight = true;

                // The response is built only after every forecast field has been read, so a
                // success status is set only when the forecast channel was filled in.
                responseDocument.Response = new ChannelsResponse();
                responseDocument.Response.Status = ResponseStatusType.Ok;
                responseDocument.Response.Channels = new ChannelsResponsePage();
                responseDocument.Response.Channels.Channels = new List<Model.Channel>();
                // The page always holds exactly one channel, the forecast.
                responseDocument.Response.Channels.Channels.Add(forecastChannel);
            }
            catch (Exception)
            {
            }

            return responseDocument;
        }
    }
}
