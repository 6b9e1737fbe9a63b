/*
 * Wraps the "language" JSON list of language strings; Video builds one rent price per language
 * from it.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Places.Framework.Model.Video
{
    [DataContract(Name = "languages")]
    internal sealed class LanguagesList
    {
        [DataMember(Name = "language")]
        internal List<string> Languages { get; set; }
    }
}
