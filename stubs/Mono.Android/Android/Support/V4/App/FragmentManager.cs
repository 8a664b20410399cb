// Stand-in for the Android support library (Xamarin.Android.Support.v4): the fragments an activity holds, by the id of the view they fill.
using System.Collections.Generic;
using Android.Runtime;

namespace Android.Support.V4.App
{
    [Register("android/support/v4/app/FragmentManager", DoNotGenerateAcw = true)]
    public class FragmentManager : Java.Lang.Object
    {
        internal readonly Dictionary<int, Fragment> fragments = new Dictionary<int, Fragment>();

        internal FragmentManager()
        {
        }

        public Fragment FindFragmentById(int id)
        {
            Fragment fragment;
            return fragments.TryGetValue(id, out fragment) ? fragment : null;
        }

        public FragmentTransaction BeginTransaction()
        {
            return new FragmentTransaction(this);
        }
    }
}
