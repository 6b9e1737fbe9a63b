using Places.Framework.Model;

using System;
using System.Runtime.Serialization;

namespace Places.Framework.Model.Video
{
	/// <summary>
	/// A single rent type carried as a string in JSON and exposed as RentType.
	/// </summary>
	[DataContract(Name = "rent_type")]
	public class RentOption
	{
		private RentType type;

		/// <summary>
		/// Intern representation of the enum. For simplicity
		/// during JSON deserialisation. Do not use!
		/// </summary>
		[DataMember(Name = "rent_type")]
		private string InternalType
		{
			get
			{
				return type.ToString();
			}
			set
			{
				// Null or empty maps to Unknown; an unparsable string leaves type at Unknown
				// through TryParse.
				if (!string.IsNullOrEmpty(value))
				{
					RentType.TryParse(value, true, out type);
				}
				else
				{
					type = RentType.Unknown;
				}
			}
		}

		public RentType Type
		{
			get { return type; }
			set { type = value; }
		}
	}
}
