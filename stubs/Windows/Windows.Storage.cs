// Plain stand-in for the Windows Runtime (not available off Windows): application data settings,
// kept in memory for the life of the process.
using System.Collections.Concurrent;
using System.Collections.Generic;
using Windows.Foundation.Collections;

namespace Windows.Storage
{
    /// <summary>
    /// Current returns one shared ApplicationData, and CreateContainer with Existing gives null for
    /// a name not made before rather than creating it.
    /// </summary>
    public enum ApplicationDataCreateDisposition
    {
        Always,
        Existing
    }

    public sealed class ApplicationData
    {
        private static readonly ApplicationData current = new ApplicationData();

        public static ApplicationData Current
        {
            get { return current; }
        }

        public ApplicationDataContainer LocalSettings { get; } = new ApplicationDataContainer();
    }

    public sealed class ApplicationDataContainer
    {
        private readonly ConcurrentDictionary<string, ApplicationDataContainer> containers =
            new ConcurrentDictionary<string, ApplicationDataContainer>();

        public IPropertySet Values { get; } = new PropertySet();

        public IReadOnlyDictionary<string, ApplicationDataContainer> Containers
        {
            get { return containers; }
        }

        public ApplicationDataContainer CreateContainer(string name, ApplicationDataCreateDisposition disposition)
        {
            if (disposition == ApplicationDataCreateDisposition.Existing)
                return containers.TryGetValue(name, out var existing) ? existing : null;
            return containers.GetOrAdd(name, _ => new ApplicationDataContainer());
        }
    }
}
