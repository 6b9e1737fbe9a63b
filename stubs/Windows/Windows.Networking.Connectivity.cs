// Plain stand-in for the Windows Runtime (not available off Windows): the machine's internet
// connection profile. The level is the machine's (a network interface other than loopback is up)
// unless the host sets ConnectivityLevel, as a test does to run the app offline.
using System.Net.NetworkInformation;

namespace Windows.Networking.Connectivity
{
    public enum NetworkConnectivityLevel
    {
        None,
        LocalAccess,
        ConstrainedInternetAccess,
        InternetAccess
    }

    public sealed class ConnectionProfile
    {
        private readonly NetworkConnectivityLevel level;

        internal ConnectionProfile(NetworkConnectivityLevel level)
        {
            this.level = level;
        }

        public NetworkConnectivityLevel GetNetworkConnectivityLevel()
        {
            return level;
        }
    }

    public static class NetworkInformation
    {
        /// <summary>Stand-in only: the level the system reports; null reads the machine's.</summary>
        public static NetworkConnectivityLevel? ConnectivityLevel { get; set; }

        /// <summary>Null when the machine has no connection.</summary>
        public static ConnectionProfile GetInternetConnectionProfile()
        {
            NetworkConnectivityLevel level = ConnectivityLevel
                ?? (NetworkInterface.GetIsNetworkAvailable() ? NetworkConnectivityLevel.InternetAccess : NetworkConnectivityLevel.None);
            return level == NetworkConnectivityLevel.None ? null : new ConnectionProfile(level);
        }
    }
}
