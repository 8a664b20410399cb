// Stand-in for the Chartboost ad SDK, which this build cannot have: its session object; it shows no ads and passes the back key on.
using Android.App;

namespace Com.Chartboost.Sdk
{
    public class Chartboost
    {
        static readonly Chartboost shared = new Chartboost();

        public static Chartboost SharedChartboost()
        {
            return shared;
        }

        public string AppID { get; set; }

        public string AppSignature { get; set; }

        public bool ImpressionsUseActivities { get; set; }

        public void OnCreate(Activity activity, string appId, string appSignature, IChartboostDelegate chartboostDelegate)
        {
            AppID = appId;
            AppSignature = appSignature;
        }

        public void OnStart(Activity activity)
        {
        }

        public void OnStop(Activity activity)
        {
        }

        public void OnDestroy(Activity activity)
        {
        }

        public void StartSession()
        {
        }

        public void ShowInterstitial()
        {
        }

        // No ad is ever on screen to close, so the back key is left to the activity.
        public bool OnBackPressed()
        {
            return false;
        }
    }
}
