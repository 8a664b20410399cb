// Stand-in for the Android host (Mono.Android): android.net.wifi.WifiManager.
using Android.Runtime;

namespace Android.Net.Wifi
{
    [Register("android/net/wifi/WifiManager", DoNotGenerateAcw = true)]
    public class WifiManager : Java.Lang.Object
    {
        internal WifiManager()
        {
        }

        public WifiInfo ConnectionInfo
        {
            get { return new WifiInfo(); }
        }
    }
}
