// Stand-in for the Android host (Mono.Android): android.content.Intent.
using System;
using System.Collections.Generic;
using Android.OS;
using Android.Runtime;

namespace Android.Content
{
    [Register("android/content/Intent", DoNotGenerateAcw = true)]
    public class Intent : Java.Lang.Object
    {
        readonly Bundle extras = new Bundle();

        protected Intent(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        public Intent()
        {
        }

        public Android.Net.Uri Data { get; private set; }

        /// <summary>A copy of the extras put into the intent.</summary>
        public Bundle Extras
        {
            get
            {
                var copy = new Bundle();
                copy.PutAll(extras);
                return copy;
            }
        }

        public Intent PutStringArrayListExtra(string name, IList<string> value)
        {
            extras.PutStringArrayList(name, value);
            return this;
        }

        public IList<string> GetStringArrayListExtra(string name)
        {
            return extras.GetStringArrayList(name);
        }
    }
}
