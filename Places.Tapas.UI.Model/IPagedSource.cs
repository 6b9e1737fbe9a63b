/*
 * Fetches one page asynchronously, given a page index and page size.
 */
using System;
using System.Threading.Tasks;

namespace Places.Tapas.UI.Model
{
    public interface IPagedSource<T>
    {
        Task<IPagedResponse<T>> GetPage(Int32 pageIndex, Int32 pageSize);
    }
}
