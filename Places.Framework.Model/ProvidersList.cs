using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Places.Framework.Model
{
    /// <summary>
    /// Holds a list of Provider.
    /// </summary>
    [DataContract(Name = "providers")]
    internal sealed class ProvidersList
    {
        /// <summary>
        /// Gets or sets the providers.
        /// </summary>
        /// <value>
        /// The providers.
        /// </value>
        [DataMember(Name = "provider")]
        internal List<string> Providers { get; set; }
    }
}
