// Stand-in for the Perion Lightbox ad SDK, which this build cannot have: initializing it shows no ads, as no ad server is reachable.
using Android.Content;

namespace Com.Perion.Lightbox
{
    public class LightboxOpenSDK
    {
        static readonly LightboxOpenSDK instance = new LightboxOpenSDK();

        LightboxOpenSDK()
        {
        }

        public static LightboxOpenSDK Instance
        {
            get { return instance; }
        }

        public string AppKey { get; private set; }

        public void Initialize(Context context, string appKey)
        {
            AppKey = appKey;
        }
    }
}
