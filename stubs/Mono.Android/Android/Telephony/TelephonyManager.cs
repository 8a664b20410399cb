// Stand-in for the Android host (Mono.Android): android.telephony.TelephonyManager of a device with no phone radio: no network operator, no device id.
using Android.Runtime;

namespace Android.Telephony
{
    [Register("android/telephony/TelephonyManager", DoNotGenerateAcw = true)]
    public class TelephonyManager : Java.Lang.Object
    {
        internal TelephonyManager()
        {
        }

        public PhoneType PhoneType
        {
            get { return PhoneType.None; }
        }

        /// <summary>The IMEI or MEID; null, as the device has no radio.</summary>
        public string DeviceId
        {
            get { return null; }
        }

        /// <summary>MCC and MNC of the operator; empty with no operator.</summary>
        public string NetworkOperator
        {
            get { return ""; }
        }

        public string NetworkOperatorName
        {
            get { return ""; }
        }
    }
}
