// Stand-in for the HockeyApp crash-reporting SDK, which this build cannot have: no crash server is reachable, so the traces TraceWriter keeps stay on the device.
using Android.Content;

namespace Net.Hockeyapp.Android
{
    public static class CrashManager
    {
        public static string AppIdentifier { get; private set; }

        public static CrashManagerListener Listener { get; private set; }

        /// <summary>Takes the app's id and listener; the traces found would be sent now, but there is no server to send them to.</summary>
        public static void Register(Context context, string appIdentifier, CrashManagerListener listener)
        {
            AppIdentifier = appIdentifier;
            Listener = listener;
        }
    }
}
