/*
 * Stores and reads values in named containers of the app's local settings. GetValue returns null
 * when the container or key is missing, and SetValue creates the container first so the write has
 * somewhere to go.
 */
using System;
using Windows.Storage;

namespace Places.Framework.DataAccess.Helpers
{
    public static class LocalStorageHelper
    {
        public static Object GetValue(String container, String key)
        {
            var localSettings = ApplicationData.Current.LocalSettings;

            // The container is checked before its key so a missing container is never indexed.
            if (localSettings.Containers.ContainsKey(container) &&
                localSettings.Containers[container].Values.ContainsKey(key))
            {
                return localSettings.Containers[container].Values[key];
            }
            return null;
        }

        public static void SetValue(String container, String key, Object value)
        {
            var localSettings = ApplicationData.Current.LocalSettings;
            // Always opens an existing container or creates a new one.
            localSettings.CreateContainer(container, ApplicationDataCreateDisposition.Always);
         
            if (localSettings.Containers.ContainsKey(container))
            {
                localSettings.Containers[container].Values[key] = value;
            }
        }
    }
}
