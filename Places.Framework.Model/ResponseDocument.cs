/*
 * Wraps any response type under the "response" member of a document.
 */
using System.Runtime.Serialization;

namespace Places.Framework.Model
{
	[DataContract]
	public class ResponseDocument<T>
	{
		[DataMember(Name= "response")]
		public T Response
		{
			get; set;
		}
	}
}
