/*
 * Stores typed values in a private, named Android SharedPreferences file, each saved as a JSON
 * string. A DateTime is saved as its tick count, so a value with Ticks 1000 is stored as "1000"
 * and read back through a long. Every write commits right away.
 */
using System;
using Android.Content;
using ServiceStack.Text;
using Slots.Common.DeviceInfo;

namespace Slots.Android
{
    public class SettingsStorage : IKeyValueStorage
    {
        private readonly ISharedPreferences _sharedPrefs;

        public SettingsStorage(Context context, string name)
        {
            _sharedPrefs = context.GetSharedPreferences(name, FileCreationMode.Private);
        }

        public T Get<T>(string key, T defaultValue = default(T))
        {
            var value = _sharedPrefs.GetString(key, null);
            // A missing key and an empty stored string both give defaultValue.
            if (string.IsNullOrEmpty(value))
            {
                return defaultValue;
            }

            T result;
            if (typeof(T) == typeof(DateTime))
            {
                // Only a DateTime read falls back to defaultValue when it fails to parse. Other
                // types get no such catch.
                try
                {
                    result = (T)(object)new DateTime(JsonSerializer.DeserializeFromString<long>(value));
                }
                catch (Exception)
                {
                    result = defaultValue;
                }
            }
            else
            {
                result = JsonSerializer.DeserializeFromString<T>(value);
            }

            return result;
        }

        public void Put<T>(string key, T value)
        {
            var editor = _sharedPrefs.Edit();
            string jsonValue;
            if (typeof(T) == typeof(DateTime))
            {
                jsonValue = JsonSerializer.SerializeToString(((DateTime)(object)value).Ticks);
            }
            else
            {
                jsonValue = JsonSerializer.SerializeToString(value);
            }

            editor.PutString(key, jsonValue);
            // Commit writes synchronously, so the value is persisted before Put returns.
            editor.Commit();
        }

        public bool Contains(string key)
        {
            return _sharedPrefs.Contains(key);
        }

        public void Remove(string key)
        {
            var editor = _sharedPrefs.Edit();
            editor.Remove(key);
            editor.Commit();
        }

        public void Clear()
        {
            var editor = _sharedPrefs.Edit();
            // Removes every key in this named preferences file, not just keys written through this
            // class.
            editor.Clear();
            editor.Commit();
        }
    }
}
