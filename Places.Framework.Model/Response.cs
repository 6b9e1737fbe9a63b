/*
 * Base response holding a status parsed from text and an optional errors list; each typed response
 * adds its payload member.
 */
using System;
using System.Runtime.Serialization;

namespace Places.Framework.Model
{
	[DataContract(Name = "response")]
	public class Response
	{
		ResponseStatusType status;

		[DataMember(Name = "status")]
		private string InternalStatus
		{
			get
			{
				return this.Status.ToString();
			}
			set
			{
				// Null or empty text leaves the current status unchanged; other text is matched
				// ignoring case.
				if (!string.IsNullOrEmpty(value))
				{
					Enum.TryParse<ResponseStatusType>(value, true, out status);
				}
			}
		}

		public ResponseStatusType Status
		{
			get { return status; }
			set { status = value; }
		}

		[DataMember(Name = "errors")]
		public ErrorsList Errors {get;set;}
	}
}
