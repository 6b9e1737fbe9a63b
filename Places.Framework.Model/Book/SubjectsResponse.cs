/*
 * Response whose subjects member carries one page of subjects.
 */
using System.Runtime.Serialization;

namespace Places.Framework.Model.Book
{
    [DataContract(Name="response")]
    public sealed class SubjectsResponse : Response
    {
        [DataMember(Name = "subjects")]
        public SubjectsResponsePage Subjects { get; set; }
    }
}
