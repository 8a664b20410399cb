// Stand-in for the Android host (Mono.Android): android.os.Bundle.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Android.OS
{
    [Register("android/os/Bundle", DoNotGenerateAcw = true)]
    public sealed class Bundle : Java.Lang.Object
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();

        Bundle(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        public Bundle()
        {
        }

        public bool ContainsKey(string key)
        {
            return values.ContainsKey(key);
        }

        /// <summary>A key that is missing or holds another type gives null, as on Android.</summary>
        public string GetString(string key)
        {
            return Get<string>(key);
        }

        public void PutString(string key, string value)
        {
            values[key] = value;
        }

        public int GetInt(string key)
        {
            return GetInt(key, 0);
        }

        public int GetInt(string key, int defaultValue)
        {
            object value;
            return values.TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
        }

        public void PutInt(string key, int value)
        {
            values[key] = value;
        }

        public IList<string> GetStringArrayList(string key)
        {
            return Get<IList<string>>(key);
        }

        public void PutStringArrayList(string key, IList<string> value)
        {
            values[key] = value == null ? null : new List<string>(value);
        }

        public IParcelable GetParcelable(string key)
        {
            return Get<IParcelable>(key);
        }

        public void PutParcelable(string key, IParcelable value)
        {
            values[key] = value;
        }

        T Get<T>(string key) where T : class
        {
            object value;
            return values.TryGetValue(key, out value) ? value as T : null;
        }
    }
}
