// Plain stand-in for the Windows Runtime (not available off Windows): the app's language override.
namespace Windows.Globalization
{
    public static class ApplicationLanguages
    {
        public static string PrimaryLanguageOverride { get; set; }
    }
}
