// Stand-in for the Android support library (Xamarin.Android.Support.v4): an activity that holds fragments.
using Android.App;
using Android.Runtime;

namespace Android.Support.V4.App
{
    [Register("android/support/v4/app/FragmentActivity", DoNotGenerateAcw = true)]
    public class FragmentActivity : Activity
    {
        readonly FragmentManager fragmentManager = new FragmentManager();

        public FragmentManager SupportFragmentManager
        {
            get { return fragmentManager; }
        }
    }
}
