// Stand-in for the Android host (Mono.Android): the host's shared preferences, each set a JSON file of strings in the app's data folder, one instance per file as on Android.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace Android.Content
{
    sealed class SharedPreferences : Java.Lang.Object, ISharedPreferences
    {
        static readonly Dictionary<string, SharedPreferences> open = new Dictionary<string, SharedPreferences>();

        readonly string path;
        readonly Dictionary<string, string> values;

        SharedPreferences(string path)
        {
            this.path = path;
            values = File.Exists(path)
                ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path))
                : new Dictionary<string, string>();
        }

        internal static SharedPreferences Open(string directory, string name)
        {
            var path = Path.GetFullPath(Path.Combine(directory, "shared_prefs", name + ".json"));
            lock (open)
            {
                SharedPreferences preferences;
                if (!open.TryGetValue(path, out preferences))
                    open[path] = preferences = new SharedPreferences(path);
                return preferences;
            }
        }

        public bool Contains(string key)
        {
            lock (values)
                return values.ContainsKey(key);
        }

        public string GetString(string key, string defValue)
        {
            lock (values)
            {
                string value;
                return values.TryGetValue(key, out value) ? value : defValue;
            }
        }

        public ISharedPreferencesEditor Edit()
        {
            return new Editor(this);
        }

        /// <summary>Applies an editor's changes and writes the file whole (to a new file, then moved in place).</summary>
        bool Commit(bool clear, Dictionary<string, string> changes)
        {
            lock (values)
            {
                if (clear)
                    values.Clear();
                foreach (var change in changes)
                {
                    if (change.Value == null)
                        values.Remove(change.Key);
                    else
                        values[change.Key] = change.Value;
                }
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllText(path + ".new", JsonSerializer.Serialize(values));
                File.Move(path + ".new", path, true);
                return true;
            }
        }

        sealed class Editor : Java.Lang.Object, ISharedPreferencesEditor
        {
            readonly SharedPreferences preferences;
            readonly Dictionary<string, string> changes = new Dictionary<string, string>();
            bool clear;

            internal Editor(SharedPreferences preferences)
            {
                this.preferences = preferences;
            }

            public ISharedPreferencesEditor PutString(string key, string value)
            {
                changes[key] = value;
                return this;
            }

            public ISharedPreferencesEditor Remove(string key)
            {
                changes[key] = null;
                return this;
            }

            /// <summary>As on Android, a clear in an edit comes before its other changes.</summary>
            public ISharedPreferencesEditor Clear()
            {
                clear = true;
                return this;
            }

            public bool Commit()
            {
                var committed = preferences.Commit(clear, changes);
                changes.Clear();
                clear = false;
                return committed;
            }
        }
    }
}
