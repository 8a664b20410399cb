// Stand-in for the Android support library (Xamarin.Android.Support.v4): changes to an activity's fragments, made on Commit.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Android.Support.V4.App
{
    [Register("android/support/v4/app/FragmentTransaction", DoNotGenerateAcw = true)]
    public class FragmentTransaction : Java.Lang.Object
    {
        readonly FragmentManager manager;
        readonly List<Action> changes = new List<Action>();

        internal FragmentTransaction(FragmentManager manager)
        {
            this.manager = manager;
        }

        public FragmentTransaction Replace(int containerViewId, Fragment fragment)
        {
            changes.Add(() => manager.fragments[containerViewId] = fragment);
            return this;
        }

        public int Commit()
        {
            changes.ForEach(change => change());
            changes.Clear();
            return 0;
        }
    }
}
