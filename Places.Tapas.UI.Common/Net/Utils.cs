using System;
using Windows.ApplicationModel;
using Windows.Networking.Connectivity;

namespace Places.Tapas.UI.Common.Net
{
	public static class Utils
	{
		/// <summary>
		/// True only when the current connection profile reports full internet access; a local or
		/// constrained connection counts as offline.
		/// </summary>
		public static bool HasInternetAccess()
		{
			ConnectionProfile profile = NetworkInformation.GetInternetConnectionProfile();
			return profile != null && profile.GetNetworkConnectivityLevel() == NetworkConnectivityLevel.InternetAccess;
		}

		/// <summary>
		/// The installed package version, as "major.minor.build.revision".
		/// </summary>
		public static string AppVersion()
		{
			PackageVersion version = Package.Current.Id.Version;
			return String.Format("{0}.{1}.{2}.{3}", version.Major, version.Minor, version.Build, version.Revision);
		}
	}
}
