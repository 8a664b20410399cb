using System;
using System.Collections.Generic;
using System.IO;
using ServiceStack.Text;

namespace Slots.Common.DeviceInfo
{
    /// <summary>
    /// Keeps its values as JSON in one file of the user's folder, apart from the settings.
    /// </summary>
    public class ConsistentKeyValueStorage : IConsistentKeyValueStorage
    {
        private const string FileName = "consistent_storage.json";

        private readonly string _path;
        private readonly Dictionary<string, string> _values;

        public ConsistentKeyValueStorage()
        {
            _path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), FileName);
            _values = File.Exists(_path)
                ? JsonSerializer.DeserializeFromString<Dictionary<string, string>>(File.ReadAllText(_path)) ?? new Dictionary<string, string>()
                : new Dictionary<string, string>();
        }

        public T Get<T>(string key, T defaultValue = default(T))
        {
            lock (_values)
            {
                string value;
                if (!_values.TryGetValue(key, out value) || string.IsNullOrEmpty(value))
                    return defaultValue;
                return JsonSerializer.DeserializeFromString<T>(value);
            }
        }

        public void Put<T>(string key, T value)
        {
            lock (_values)
            {
                _values[key] = JsonSerializer.SerializeToString(value);
                Save();
            }
        }

        public bool Contains(string key)
        {
            lock (_values)
                return _values.ContainsKey(key);
        }

        public void Remove(string key)
        {
            lock (_values)
            {
                if (_values.Remove(key))
                    Save();
            }
        }

        public void Clear()
        {
            lock (_values)
            {
                _values.Clear();
                Save();
            }
        }

        private void Save()
        {
            File.WriteAllText(_path, JsonSerializer.SerializeToString(_values));
        }
    }
}
