/*
 * A plain mutable key/value pair of strings; the constructor sets both without checking for null.
 */
namespace Places.Tapas.UI.Model
{
    public class SettingsItem
    {
        public SettingsItem(string key, string value)
        {
            Key = key;
            Value = value;
        }

        public string Key { get; set; }

        public string Value { get; set; }
    }
}
