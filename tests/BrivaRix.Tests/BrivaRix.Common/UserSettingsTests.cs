using System;
using System.Collections.Generic;
using Slots.Common.DeviceInfo;
using Xunit;

namespace BrivaRix.Tests.BrivaRix.Common
{
    public class UserSettingsTests
    {
        class MemoryStorage : IConsistentKeyValueStorage
        {
            readonly Dictionary<string, object> _values = new Dictionary<string, object>();
            public T Get<T>(string key, T defaultValue = default(T)) { object v; return _values.TryGetValue(key, out v) ? (T)v : defaultValue; }
            public void Put<T>(string key, T value) { _values[key] = value; }
            public bool Contains(string key) { return _values.ContainsKey(key); }
            public void Remove(string key) { _values.Remove(key); }
            public void Clear() { _values.Clear(); }
        }

        /// <summary>
        /// A setting set through one instance is read back by a new one over the same storage,
        /// the device guid from the consistent storage; unset ones read their defaults.
        /// </summary>
        [Fact]
        public void SettingsOutliveTheirInstanceThroughTheStorage()
        {
            var storage = new MemoryStorage();
            var consistent = new MemoryStorage();
            var settings = new UserSettings(storage, consistent);
            Assert.True(settings.NotificationsEnabled);
            Assert.True(settings.FirstLobbyRun);
            Assert.Equal("package.zip", settings.GetPackageLocalFileName("package.zip"));

            settings.NotificationsEnabled = false;
            settings.Guid = "device-guid";
            settings.DisplayAccountRestoreReminderDate = new DateTime(2030, 1, 2);
            settings.SetPackageLocalFileName("package.zip", "package_1.zip");
            var ids = settings.ShowPurchaseRestoreUserDbIds;
            ids.Add(42);
            settings.ShowPurchaseRestoreUserDbIds = ids;

            var again = new UserSettings(storage, consistent);
            Assert.False(again.NotificationsEnabled);
            Assert.Equal("device-guid", again.Guid);
            Assert.Equal(new DateTime(2030, 1, 2), again.DisplayAccountRestoreReminderDate);
            Assert.Equal("package_1.zip", again.GetPackageLocalFileName("package.zip"));
            Assert.Equal(new List<long> { 42 }, again.ShowPurchaseRestoreUserDbIds);
            Assert.Null(new UserSettings(storage).Guid);
        }
    }
}
