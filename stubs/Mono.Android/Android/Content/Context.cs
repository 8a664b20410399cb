// Stand-in for the Android host (Mono.Android): android.content.Context, what an app asks its host for.
using System;
using Android.App;
using Android.Content.PM;
using Android.Content.Res;
using Android.Media;
using Android.Runtime;
using Android.Views.InputMethods;

namespace Android.Content
{
    [Register("android/content/Context", DoNotGenerateAcw = true)]
    public class Context : Java.Lang.Object
    {
        public const string AudioService = "audio";
        public const string InputMethodService = "input_method";

        static readonly AudioManager audioManager = new AudioManager();
        static readonly InputMethodManager inputMethodManager = new InputMethodManager();

        protected Context()
        {
        }

        protected Context(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        public virtual Context ApplicationContext
        {
            get { return Application.Context ?? this; }
        }

        public virtual Context BaseContext
        {
            get { return this; }
        }

        /// <summary>The package this process runs: the first one the host installed.</summary>
        public virtual string PackageName
        {
            get { return PackageManager.RunningPackageName; }
        }

        public virtual PackageManager PackageManager
        {
            get { return PackageManager.Instance; }
        }

        public virtual Resources Resources
        {
            get { return Resources.System; }
        }

        public string GetString(int resId)
        {
            return Resources.GetString(resId);
        }

        public virtual Java.Lang.Object GetSystemService(string name)
        {
            switch (name)
            {
                case AudioService:
                    return audioManager;
                case InputMethodService:
                    return inputMethodManager;
                default:
                    return null;
            }
        }
    }
}
