// Stand-in for the Android host (Mono.Android): android.os.Build, the device this runs on, reporting itself as an Android 5.0 device.
namespace Android.OS
{
    public static class Build
    {
        public static class VERSION
        {
            public static readonly BuildVersionCodes SdkInt = BuildVersionCodes.Lollipop;
        }
    }
}
