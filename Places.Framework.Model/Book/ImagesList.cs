/*
 * Wrapper holding the image entries of a book's images member.
 */
using System.Runtime.Serialization;
using System.Collections.Generic;


namespace Places.Framework.Model.Book
{
	[DataContract(Name="images")]
	sealed class ImagesList
	{
		[DataMember(Name="image")]
		internal List<Image> Images {get;set;}
	}
}
