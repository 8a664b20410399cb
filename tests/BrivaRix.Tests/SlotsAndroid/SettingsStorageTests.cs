using System;
using System.Collections.Generic;
using System.IO;
using Android.App;
using Android.Content;
using Slots.Android;
using Xunit;

namespace BrivaRix.Tests.SlotsAndroid
{
    [Collection("Android data folder")]
    public class SettingsStorageTests : IDisposable
    {
        readonly string dataDirectory = Path.Combine(Path.GetTempPath(), "settings-" + Guid.NewGuid().ToString("N"));

        public SettingsStorageTests()
        {
            Context.DataDirectory = dataDirectory;
        }

        public void Dispose()
        {
            Context.DataDirectory = null;
            if (Directory.Exists(dataDirectory))
                Directory.Delete(dataDirectory, true);
        }

        /// <summary>
        /// Values put through one storage are read back, as their types, by another over the same
        /// preferences; a date keeps its ticks; a missing or removed key gives the default, and
        /// Clear empties the set.
        /// </summary>
        [Fact]
        public void KeepsTypedValuesAcrossInstances()
        {
            var context = new Activity();
            var when = new DateTime(2024, 5, 17, 13, 45, 10, 123);
            var first = new SettingsStorage(context, "UserSettings");
            first.Put("Level", 12);
            first.Put("Name", "Ann \"Lucky\" Lee");
            first.Put("NotificationsEnabled", false);
            first.Put("Seen", when);
            first.Put("Fields", new Dictionary<string, string> { { "Country", "DE" } });

            var second = new SettingsStorage(context, "UserSettings");
            Assert.Equal(12, second.Get<int>("Level"));
            Assert.Equal("Ann \"Lucky\" Lee", second.Get<string>("Name"));
            Assert.False(second.Get("NotificationsEnabled", true));
            Assert.Equal(when.Ticks, second.Get<DateTime>("Seen").Ticks);
            Assert.Equal("DE", second.Get<Dictionary<string, string>>("Fields")["Country"]);
            Assert.Equal(7L, second.Get("Missing", 7L));

            second.Remove("Level");
            Assert.False(first.Contains("Level"));
            Assert.Equal(-1, first.Get("Level", -1));
            first.Clear();
            Assert.False(new SettingsStorage(context, "UserSettings").Contains("Name"));
            Assert.True(File.Exists(Path.Combine(dataDirectory, "shared_prefs", "UserSettings.json")));
        }
    }
}
