/*
 * Response whose "videoGenres" member holds a GenresResponsePage with the list of genres.
 */
using Places.Framework.Model;
using System.Runtime.Serialization;

namespace Places.Framework.Model.Video
{
	[DataContract(Name = "response")]
	public sealed class GenresResponse : Response
	{
		[DataMember(Name = "videoGenres")]
		public GenresResponsePage Genres {get;set;}
	}
}
