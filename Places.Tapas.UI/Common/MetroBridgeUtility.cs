using System;
using System.Threading.Tasks;
using Places.Framework.Model.Client;
using Windows.Foundation;
using Windows.System;

namespace Places.Tapas.UI.Common
{
    /// <summary>
    /// The device maker's desktop bridge starts the app through its protocol, passing the device's
    /// identity: placestapas://oobe/?model=[model]&amp;serial=[serial]&amp;partnumber=[part number].
    /// </summary>
    public static class MetroBridgeUtility
    {
        /// <summary>
        /// Opens the address in the browser.
        /// </summary>
        public static async Task<bool> LaunchUriAsync(string uri)
        {
            return await Launcher.LaunchUriAsync(new Uri(uri));
        }

        /// <summary>
        /// Stores the device identity the bridge passed and returns the model, shown by the OOBE
        /// page.
        /// </summary>
        public static string ProtocolActivation(string uri)
        {
            string model = string.Empty;
            foreach (IWwwFormUrlDecoderEntry entry in new WwwFormUrlDecoder(new Uri(uri).Query))
            {
                switch (entry.Name)
                {
                    case "model":
                        model = entry.Value;
                        Settings.DeviceModel = model;
                        break;
                    case "serial":
                        Settings.DeviceSerial = entry.Value;
                        Settings.HasBridge = true;
                        break;
                    case "partnumber":
                        Settings.DevicePartNumber = entry.Value;
                        break;
                }
            }
            return model;
        }
    }
}
