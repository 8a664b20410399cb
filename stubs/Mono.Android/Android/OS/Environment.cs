// Stand-in for the Android host (Mono.Android): android.os.Environment, the device's storage: the user's local data folder as its data and the home folder as its external storage, always mounted.
namespace Android.OS
{
    public static class Environment
    {
        public const string MediaMounted = "mounted";

        public static Java.IO.File DataDirectory
        {
            get { return new Java.IO.File(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData, System.Environment.SpecialFolderOption.Create)); }
        }

        public static Java.IO.File ExternalStorageDirectory
        {
            get { return new Java.IO.File(System.Environment.GetFolderPath(System.Environment.SpecialFolder.UserProfile)); }
        }

        public static string ExternalStorageState
        {
            get { return MediaMounted; }
        }
    }
}
