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
        protected Intent(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        public Intent()
        {
        }

        public Android.Net.Uri Data { get; set; }

        /// <summary>The extras put into the intent; null while it has none.</summary>
        public Bundle Extras { get; private set; }

        public Intent PutStringArrayListExtra(string name, IList<string> value)
        {
            if (Extras == null)
                Extras = new Bundle();
            Extras.PutStringArrayList(name, value);
            return this;
        }

        public IList<string> GetStringArrayListExtra(string name)
        {
            return Extras == null ? null : Extras.GetStringArrayList(name);
        }
    }
}
