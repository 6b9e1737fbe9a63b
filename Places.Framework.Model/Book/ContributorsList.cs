/*
 * Wrapper list for a book's contributors, read by Book's Authors and Publishers.
 */
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace Places.Framework.Model.Book
{
    [DataContract(Name = "contributors")]
    sealed class ContributorsList
    {
        [DataMember(Name = "contributor")]
        internal List<Contributor> Contributors { get; set; }
    }
}
