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
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionMain = "android.intent.action.MAIN";
        public const string CategoryDefault = "android.intent.category.DEFAULT";
        public const string CategoryBrowsable = "android.intent.category.BROWSABLE";

        readonly Bundle extras = new Bundle();

        protected Intent(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        public Intent()
        {
        }

        public Intent(string action)
        {
            Action = action;
        }

        public Intent(string action, Android.Net.Uri uri)
        {
            Action = action;
            Data = uri;
        }

        /// <summary>An intent for one class of the caller's package: the host starts that class.</summary>
        public Intent(Context packageContext, Type type)
        {
            ComponentType = type;
        }

        /// <summary>A copy of another intent, its extras included.</summary>
        public Intent(Intent o)
        {
            Action = o.Action;
            Flags = o.Flags;
            Data = o.Data;
            Package = o.Package;
            ComponentType = o.ComponentType;
            ClassName = o.ClassName;
            extras.PutAll(o.extras);
        }

        public string Action { get; private set; }

        public Intent SetAction(string action)
        {
            Action = action;
            return this;
        }

        public ActivityFlags Flags { get; private set; }

        public Intent SetFlags(ActivityFlags flags)
        {
            Flags = flags;
            return this;
        }

        public Android.Net.Uri Data { get; private set; }

        public string Package { get; private set; }

        internal Type ComponentType { get; private set; }

        /// <summary>The class the intent names by its Java name (SetClassName).</summary>
        internal string ClassName { get; private set; }

        public Intent SetClassName(Context packageContext, string className)
        {
            ClassName = className;
            return this;
        }

        /// <summary>
        /// What Android compares intents by (filterEquals): action, data, package and class, not
        /// the extras.
        /// </summary>
        internal string FilterKey
        {
            get { return Action + "|" + Data + "|" + Package + "|" + ComponentType + "|" + ClassName; }
        }

        public Intent SetPackage(string packageName)
        {
            Package = packageName;
            return this;
        }

        public string GetStringExtra(string name)
        {
            return extras.GetString(name);
        }

        public int GetIntExtra(string name, int defaultValue)
        {
            return extras.GetInt(name, defaultValue);
        }

        public long GetLongExtra(string name, long defaultValue)
        {
            return extras.GetLong(name, defaultValue);
        }

        public bool GetBooleanExtra(string name, bool defaultValue)
        {
            return extras.GetBoolean(name, defaultValue);
        }

        public Intent PutExtra(string name, string value)
        {
            extras.PutString(name, value);
            return this;
        }

        public Intent PutExtra(string name, int value)
        {
            extras.PutInt(name, value);
            return this;
        }

        public Intent PutExtra(string name, long value)
        {
            extras.PutLong(name, value);
            return this;
        }

        public Intent PutExtra(string name, bool value)
        {
            extras.PutBoolean(name, value);
            return this;
        }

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

        public Intent PutExtras(Bundle extras)
        {
            this.extras.PutAll(extras);
            return this;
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
