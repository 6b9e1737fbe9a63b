/*
 * Carries a user's profile to and from JSON through data-contract attributes; every member is a
 * public auto-property whose DataMember name is its JSON key.
 */
using System.Runtime.Serialization;

namespace Places.Framework.Model.User
{
	[DataContract(Name = "user")]
	public sealed class User {
		#region Internal properties that are used for deserialize and serialize to JSON

		[DataMember(Name = "username")]
		public string Username { get; set; }
		[DataMember(Name = "locale")]
		public string Locale { get; set; }
		[DataMember(Name = "firstName")]
		public string FirstName { get; set; }
		[DataMember(Name = "lastName")]
		public string LastName { get; set; }
		[DataMember(Name = "gender")]
		public string Gender { get; set; }
		[DataMember(Name = "placeOfResidence")]
		public string PlaceOfResidence { get; set; }
		[DataMember(Name = "countryOfResidence")]
		public string CountryOfResidence { get; set; }
		[DataMember(Name = "email")]
		public string Email { get; set; }
		[DataMember(Name = "emailContact")]
		public string EmailContact { get; set; }
		[DataMember(Name = "phoneNumber")]
		public string PhoneNumber { get; set; }
		/// <summary>
		/// A missing "newsletterRegistered" key leaves this false, the bool default, just as
		/// missing string keys leave their properties null.
		/// </summary>
		[DataMember(Name = "newsletterRegistered")]
		public bool NewsletterRegistered { get; set; }

		#endregion
	}
}
