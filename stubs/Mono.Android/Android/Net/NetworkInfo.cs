// Stand-in for the Android host (Mono.Android): android.net.NetworkInfo, the state of one network.
using Android.Runtime;

namespace Android.Net
{
    [Register("android/net/NetworkInfo", DoNotGenerateAcw = true)]
    public class NetworkInfo : Java.Lang.Object
    {
        internal NetworkInfo(ConnectivityType type, bool connected)
        {
            Type = type;
            IsConnectedOrConnecting = connected;
        }

        public ConnectivityType Type { get; private set; }

        public bool IsConnectedOrConnecting { get; private set; }
    }
}
