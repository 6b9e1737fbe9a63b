/*
 * Extension methods that route a Tag to data access: one returns the whole tag list without
 * paging, the other a sorted page of books for the tag's Id.
 */
using Places.Framework.DataAccess.Book;
using Places.Framework.Model;
using Places.Framework.Model.Book;
using System.Threading.Tasks;

namespace Places.Framework.BusinessLogic.Book
{
	public static class TagExtension
	{
		/// <summary>
		/// The tag's fields are never read, so every Tag gets the same list.
		/// </summary>
		public static async Task<ResponseDocument<TagsResponse>> Get(this Tag tag)
		{
			ITagDal tagJsonDal = new TagJsonDal();
			return await tagJsonDal.GetTags();
		}

		public static async Task<ResponseDocument<BooksResponse>> GetBooks(this Tag tag, OrderField orderField,
			OrderDirection orderDirection, int page, int pageSize)
		{
			IBookDal bookJsonDal = new BookJsonDal();
			return await bookJsonDal.GetByTags(tag.Id, orderField, orderDirection, page, pageSize);
		}
	}
}
