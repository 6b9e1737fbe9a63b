/*
 * One page of subjects, with page number, size and total from ResponsePage.
 */
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace Places.Framework.Model.Book
{
    [DataContract(Name="subjects")]
    public sealed class SubjectsResponsePage : ResponsePage
    {
		[DataMember(Name="subject")]
		public List<Subject> Subjects { get; set; }
    }
}
