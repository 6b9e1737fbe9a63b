using Places.Framework.Model;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Places.Tapas.UI.Model
{
    public class SearchDataService : DataService
    {
        #region Services

        /// <summary>
        /// Awaits the inherited Search and passes the query and theme through unchanged.
        /// </summary>
        public async Task<IEnumerable<ChannelGroup<HubItem>>> Search(string query, object theme)
        {
            return await base.Search(query, theme);
        }
        #endregion
    }
}
