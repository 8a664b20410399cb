// Stand-in for the Android host (Mono.Android): android.os.Build, the device this runs on, reporting itself as an Android 5.0 device of unknown make.
namespace Android.OS
{
    public static class Build
    {
        /// <summary>What Android reports for a value the device does not know.</summary>
        const string Unknown = "unknown";

        public static readonly string Manufacturer = Unknown;
        public static readonly string Model = "Android host";
        public static readonly string Serial = Unknown;

        public static class VERSION
        {
            public static readonly BuildVersionCodes SdkInt = BuildVersionCodes.Lollipop;
            public static readonly string Release = "5.0";
        }
    }
}
