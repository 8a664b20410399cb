// Stand-in for the Android host (Mono.Android): android.net.ConnectivityManager; the machine's network counts as the device's Wi-Fi, connected while the machine has a network.
using System.Net.NetworkInformation;
using Android.Runtime;

namespace Android.Net
{
    [Register("android/net/ConnectivityManager", DoNotGenerateAcw = true)]
    public class ConnectivityManager : Java.Lang.Object
    {
        /// <summary>The broadcast of a change of network.</summary>
        public const string ConnectivityAction = "android.net.conn.CONNECTIVITY_CHANGE";

        internal ConnectivityManager()
        {
        }

        /// <summary>The network in use; null when there is none.</summary>
        public NetworkInfo ActiveNetworkInfo
        {
            get { return NetworkInterface.GetIsNetworkAvailable() ? new NetworkInfo(ConnectivityType.Wifi, true) : null; }
        }
    }
}
