using System;
using System.Collections.Generic;
using System.IO;
using Android.App;
using Slots.Android;
using Xunit;

namespace BrivaRix.Tests.SlotsAndroid
{
    public class SettingsStorageTests
    {
        /// <summary>
        /// Values put through one storage are read back, as their types, by another over the same
        /// preferences; a date keeps its ticks; a missing or removed key gives the default, and
        /// Clear empties the set.
        /// </summary>
        [Fact]
        public void KeepsTypedValuesAcrossInstances()
        {
            var folder = AndroidDataFolder.Folder;
            var name = "settings-" + Guid.NewGuid().ToString("N");
            var context = new Activity();
            var when = new DateTime(2024, 5, 17, 13, 45, 10, 123);
            var first = new SettingsStorage(context, name);
            first.Put("Level", 12);
            first.Put("Name", "Ann \"Lucky\" Lee");
            first.Put("NotificationsEnabled", false);
            first.Put("Seen", when);
            first.Put("Fields", new Dictionary<string, string> { { "Country", "DE" } });

            var second = new SettingsStorage(context, name);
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
            Assert.False(new SettingsStorage(context, name).Contains("Name"));
            Assert.True(File.Exists(Path.Combine(folder, "shared_prefs", name + ".json")));
        }
    }
}
