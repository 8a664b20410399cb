// Stand-in for the Facebook SDK (Xamarin.Facebook), which this build cannot have: follows the activity for the SDK. Sessions here report to the callbacks they are opened with and start no login activity, so it has nothing to follow.
using Android.App;
using Android.Content;
using Android.OS;

namespace Xamarin.Facebook
{
    public class UiLifecycleHelper : Java.Lang.Object
    {
        public UiLifecycleHelper(Activity activity, Session.IStatusCallback callback)
        {
        }

        public void OnCreate(Bundle savedInstanceState)
        {
        }

        public void OnResume()
        {
        }

        public void OnPause()
        {
        }

        public void OnStop()
        {
        }

        public void OnDestroy()
        {
        }

        public void OnSaveInstanceState(Bundle outState)
        {
        }

        public void OnActivityResult(int requestCode, int resultCode, Intent data)
        {
        }
    }
}
