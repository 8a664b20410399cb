// Stand-in for the HockeyApp crash-reporting SDK, which this build cannot have: what the app tells the crash manager.
namespace Net.Hockeyapp.Android
{
    public abstract class CrashManagerListener
    {
        /// <summary>True to leave the platform's own crash handling out.</summary>
        public virtual bool IgnoreDefaultHandler()
        {
            return false;
        }

        /// <summary>True to send the crashes found without asking the user.</summary>
        public virtual bool ShouldAutoUploadCrashes()
        {
            return false;
        }
    }
}
