// Stand-in for the Google Play services advertising-id SDK, which this build cannot have: the device has no Play services, so there is no advertising id and the limit on ad tracking is off once initialized.
using Android.Content;

namespace Com.GPService
{
    public class GPService
    {
        static readonly GPService instance = new GPService();
        bool initialized;

        GPService()
        {
        }

        public static GPService Instance
        {
            get { return instance; }
        }

        /// <summary>The advertising id; null with no Play services.</summary>
        public string AdvertisingId { get; private set; }

        public void Initialize(Context context)
        {
            initialized = true;
        }

        /// <summary>Whether the user limits ad tracking; null until initialized.</summary>
        public bool? IsLimitAdTrackingEnabled()
        {
            return initialized ? false : (bool?)null;
        }
    }
}
