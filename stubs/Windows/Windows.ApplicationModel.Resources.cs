// Plain stand-in for the Windows Runtime (not available off Windows): the app's string resources,
// read from the Strings/en-US/Resources.resw that ships with the app (embedded in this assembly).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Windows.ApplicationModel.Resources
{
    /// <summary>
    /// Serves strings from a .resw file embedded in this assembly, cached once per name and shared
    /// by ResourceLoader and ResourceMap subtrees; a missing file gives an empty set.
    /// </summary>
    public sealed class ResourceLoader
    {
        private readonly IReadOnlyDictionary<string, string> strings;

        public ResourceLoader() : this("Resources")
        {
        }

        public ResourceLoader(string name)
        {
            strings = AppResources.Load(name);
        }

        /// <summary>The resource's text, or an empty string for a missing key.</summary>
        public string GetString(string resource)
        {
            return strings.TryGetValue(resource, out var value) ? value : String.Empty;
        }
    }

    internal static class AppResources
    {
        private static readonly ConcurrentDictionary<string, IReadOnlyDictionary<string, string>> loaded =
            new ConcurrentDictionary<string, IReadOnlyDictionary<string, string>>();

        /// <summary>The resource file's strings, read once per process: the app's resources don't change while it runs.</summary>
        public static IReadOnlyDictionary<string, string> Load(string name)
        {
            return loaded.GetOrAdd(name, Read);
        }

        private static IReadOnlyDictionary<string, string> Read(string name)
        {
            var assembly = typeof(AppResources).Assembly;
            using (Stream stream = assembly.GetManifestResourceStream(name + ".resw"))
            {
                if (stream == null)
                    return new Dictionary<string, string>();
                return XDocument.Load(stream).Root.Elements("data")
                    .ToDictionary(d => (string)d.Attribute("name"), d => (string)d.Element("value") ?? String.Empty);
            }
        }
    }
}

namespace Windows.ApplicationModel.Resources.Core
{
    public sealed class ResourceManager
    {
        public static ResourceManager Current { get; } = new ResourceManager();

        /// <summary>
        /// Unlike the platform's main map, this one holds no strings, so its GetValue always
        /// throws.
        /// </summary>
        public ResourceMap MainResourceMap { get; } = new ResourceMap(null);
    }

    public sealed class ResourceContext
    {
        public IReadOnlyList<string> Languages { get; set; }
    }

    public sealed class ResourceCandidate
    {
        internal ResourceCandidate(string value)
        {
            ValueAsString = value;
        }

        public string ValueAsString { get; private set; }
    }

    public sealed class ResourceMap
    {
        private readonly IReadOnlyDictionary<string, string> strings;

        internal ResourceMap(string name)
        {
            strings = name == null ? new Dictionary<string, string>() : AppResources.Load(name);
        }

        public ResourceMap GetSubtree(string reference)
        {
            return new ResourceMap(reference);
        }

        public ResourceCandidate GetValue(string resource)
        {
            return GetValue(resource, null);
        }

        /// <summary>Throws for a missing resource, as the platform does.</summary>
        public ResourceCandidate GetValue(string resource, ResourceContext context)
        {
            // Here the context is ignored, unlike on the platform.
            if (!strings.TryGetValue(resource, out var value))
                throw new KeyNotFoundException("ResourceMap Not Found: " + resource);
            return new ResourceCandidate(value);
        }
    }
}
