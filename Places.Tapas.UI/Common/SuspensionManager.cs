using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using Windows.Storage;

namespace Places.Tapas.UI.Common.Lifetime
{
    /// <summary>
    /// Keeps the app's session state, also used as a cache keyed by type name, across a
    /// termination: SaveAsync writes it on suspension and RestoreAsync reads it back.
    /// </summary>
    public static class SuspensionManager
    {
        private const string SessionStateFilename = "_sessionState.xml";

        private static Dictionary<string, object> sessionState = new Dictionary<string, object>();

        private static List<Type> knownTypes = new List<Type>();

        public static Dictionary<string, object> SessionState
        {
            get { return sessionState; }
        }

        /// <summary>
        /// The types the serializer may meet in the session state.
        /// </summary>
        public static List<Type> KnownTypes
        {
            get { return knownTypes; }
        }

        public static async Task SaveAsync()
        {
            var serializer = new DataContractSerializer(typeof(Dictionary<string, object>), knownTypes);
            StorageFile file = await ApplicationData.Current.LocalFolder.CreateFileAsync(SessionStateFilename, CreationCollisionOption.ReplaceExisting);
            using (Stream fileStream = await file.OpenStreamForWriteAsync())
            {
                serializer.WriteObject(fileStream, sessionState);
            }
        }

        public static async Task RestoreAsync()
        {
            var serializer = new DataContractSerializer(typeof(Dictionary<string, object>), knownTypes);
            StorageFile file = await ApplicationData.Current.LocalFolder.GetFileAsync(SessionStateFilename);
            using (Stream fileStream = await file.OpenStreamForReadAsync())
            {
                sessionState = (Dictionary<string, object>)serializer.ReadObject(fileStream);
            }
        }
    }
}
