/*
 * Paging contract: current page, items per page and total item count.
 */
namespace Places.Framework.Model
{
	public interface IPage 
	{ 
		int Page { get; set; }
		int PageSize { get; set; }
		int TotalItems { get; set; }
	}
}
