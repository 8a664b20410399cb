// Stand-in for the Android support library (Xamarin.Android.Support.v4): a part of an activity's screen.
using Android.Runtime;

namespace Android.Support.V4.App
{
    [Register("android/support/v4/app/Fragment", DoNotGenerateAcw = true)]
    public class Fragment : Java.Lang.Object
    {
    }
}
