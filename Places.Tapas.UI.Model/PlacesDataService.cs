/*
 * Exposes the inherited home-page channel groups through one awaited call to GetChannelsForHome.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Places.Framework.Model;


namespace Places.Tapas.UI.Model
{
    public class PlacesDataService : DataService
    {
        public async Task<IEnumerable<ChannelGroup<Channel>>> GetPlacesHubItems()
        {
            return await GetChannelsForHome();
        }
    }
}
