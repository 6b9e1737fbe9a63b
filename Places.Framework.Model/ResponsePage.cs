/*
 * Paging data shared by response pages: page number, page size and total item count.
 */
using System.Runtime.Serialization;

namespace Places.Framework.Model
{
	[DataContract]
	public abstract class ResponsePage : IPage
	{
		[DataMember(Name = "page")]
		public int Page {get;set;}

		[DataMember(Name = "pageSize")]
		public int PageSize {get;set;}

		[DataMember(Name = "totalItems")]
		public int TotalItems {get;set;}
	}
}
