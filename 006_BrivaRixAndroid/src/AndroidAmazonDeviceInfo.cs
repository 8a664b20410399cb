/*
 * Supplies the Amazon client types, AmazonSilk for standalone and FbWebSilk for social network, on
 * top of the shared Android device information.
 */
using Android.App;
using BrivaRix.Common;
using Slots.Common.DeviceInfo;

namespace BrivaRix.Android
{
    public class AndroidAmazonDeviceInfo : AndroidDeviceInfoBase
    {
        public AndroidAmazonDeviceInfo(Activity activity) : base(activity)
        {
        }

        public override ClientType StandaloneClientType
        {
            get { return ClientType.AmazonSilk; }
        }

        public override ClientType SocialNetworkClientType
        {
            get { return ClientType.FbWebSilk; }
        }
    }
}
