// Stand-in for the Android host (Mono.Android): android.net.wifi.WifiInfo; as Android 6 and later, it hides the device's MAC address behind a fixed one.
using Android.Runtime;

namespace Android.Net.Wifi
{
    [Register("android/net/wifi/WifiInfo", DoNotGenerateAcw = true)]
    public class WifiInfo : Java.Lang.Object
    {
        internal WifiInfo()
        {
        }

        public string MacAddress
        {
            get { return "02:00:00:00:00:00"; }
        }
    }
}
