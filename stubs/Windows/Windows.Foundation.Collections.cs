// Plain stand-in for the Windows Runtime (not available off Windows): a property set whose
// indexer reads null for a missing key, as the WinRT settings map does.
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace Windows.Foundation.Collections
{
    public interface IPropertySet : IDictionary<string, object>
    {
    }

    public sealed class PropertySet : ConcurrentDictionary<string, object>, IPropertySet
    {
        public new object this[string key]
        {
            get { return TryGetValue(key, out var value) ? value : null; }
            set { base[key] = value; }
        }

        object IDictionary<string, object>.this[string key]
        {
            get { return this[key]; }
            set { this[key] = value; }
        }
    }
}
