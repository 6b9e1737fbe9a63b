// Plain stand-in for the Windows Runtime (not available off Windows): design mode and the app's
// installed package, whose version is the version of the running app (its entry assembly).
using System.Reflection;

namespace Windows.ApplicationModel
{
    public static class DesignMode
    {
        /// <summary>False: the code runs in the app, never inside a designer.</summary>
        public static bool DesignModeEnabled
        {
            get { return false; }
        }
    }

    public sealed class Package
    {
        private static readonly Package current = new Package();

        public static Package Current
        {
            get { return current; }
        }

        public PackageId Id { get; } = new PackageId();
    }

    public sealed class PackageId
    {
        public PackageVersion Version
        {
            get
            {
                var version = (Assembly.GetEntryAssembly() ?? typeof(PackageId).Assembly).GetName().Version;
                return new PackageVersion
                {
                    Major = (ushort)version.Major,
                    Minor = (ushort)version.Minor,
                    Build = (ushort)System.Math.Max(version.Build, 0),
                    Revision = (ushort)System.Math.Max(version.Revision, 0)
                };
            }
        }
    }

    public struct PackageVersion
    {
        public ushort Major;
        public ushort Minor;
        public ushort Build;
        public ushort Revision;
    }
}
