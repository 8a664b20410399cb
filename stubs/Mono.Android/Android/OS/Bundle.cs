// Stand-in for the Android host (Mono.Android): android.os.Bundle.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Android.OS
{
    [Register("android/os/Bundle", DoNotGenerateAcw = true)]
    public sealed class Bundle : Java.Lang.Object
    {
        // A value is read back under its key only as the type it was put as, as on Android.
        readonly Dictionary<string, object> values = new Dictionary<string, object>();

        Bundle(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        public Bundle()
        {
        }

        public ICollection<string> KeySet()
        {
            return values.Keys;
        }

        public bool ContainsKey(string key)
        {
            return values.ContainsKey(key);
        }

        public void PutAll(Bundle bundle)
        {
            foreach (var pair in bundle.values)
                values[pair.Key] = pair.Value;
        }

        public void PutString(string key, string value)
        {
            values[key] = value;
        }

        public void PutInt(string key, int value)
        {
            values[key] = value;
        }

        public void PutLong(string key, long value)
        {
            values[key] = value;
        }

        public void PutBoolean(string key, bool value)
        {
            values[key] = value;
        }

        public void PutDouble(string key, double value)
        {
            values[key] = value;
        }

        public void PutFloat(string key, float value)
        {
            values[key] = value;
        }

        public void PutBundle(string key, Bundle value)
        {
            values[key] = value;
        }

        public void PutStringArrayList(string key, IList<string> value)
        {
            values[key] = value == null ? null : new List<string>(value);
        }

        public void PutParcelable(string key, IParcelable value)
        {
            values[key] = value;
        }

        /// <summary>A key that is missing or holds another type gives null, as on Android.</summary>
        public string GetString(string key)
        {
            return Get<string>(key, null);
        }

        public int GetInt(string key)
        {
            return GetInt(key, 0);
        }

        public int GetInt(string key, int defaultValue)
        {
            return Get(key, defaultValue);
        }

        public long GetLong(string key, long defaultValue)
        {
            return Get(key, defaultValue);
        }

        public bool GetBoolean(string key, bool defaultValue)
        {
            return Get(key, defaultValue);
        }

        public Bundle GetBundle(string key)
        {
            return Get<Bundle>(key, null);
        }

        public IList<string> GetStringArrayList(string key)
        {
            return Get<IList<string>>(key, null);
        }

        public IParcelable GetParcelable(string key)
        {
            return Get<IParcelable>(key, null);
        }

        T Get<T>(string key, T defaultValue)
        {
            object value;
            return values.TryGetValue(key, out value) && value is T ? (T)value : defaultValue;
        }
    }
}
