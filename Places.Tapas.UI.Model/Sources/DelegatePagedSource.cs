/*
 * Turns any function taking page index and size into a hub-item paged source; GetPage forwards
 * each call to the stored function unchanged.
 */
using System;
using System.Threading.Tasks;

namespace Places.Tapas.UI.Model.Sources
{
    public class DelegatePagedSource : IPagedSource<HubItem>
    {
        private Func<Int32, Int32, Task<IPagedResponse<HubItem>>> GetPageDelegate { get; set; }

        /// <summary>
        /// The delegate is not checked here, so a null one fails only when GetPage runs.
        /// </summary>
        public DelegatePagedSource(Func<int, int, Task<IPagedResponse<HubItem>>> getPage)
        {
            GetPageDelegate = getPage;
        }

        public Task<IPagedResponse<HubItem>> GetPage(int pageIndex, int pageSize)
        {
            return GetPageDelegate(pageIndex, pageSize);
        }
    }
}
