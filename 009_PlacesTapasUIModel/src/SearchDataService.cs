using Places.Framework.Model;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Places.Tapas.UI.Model
{
    public class SearchDataService : DataService
    {
        #region Services

        /// <summary>
        /// Awaits the inherited SearchAll and passes the query and theme through unchanged.
        /// </summary>
        public async Task<IEnumerable<ChannelGroup<HubItem>>> Search(string query, object theme)
        {
            return await SearchAll(query, theme);
        }
        #endregion
    }
}
