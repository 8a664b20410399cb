// Stand-in for the Android host (Mono.Android): android.provider.Settings; the device's id is taken from the machine's id (/etc/machine-id), else made anew for the process.
using System;
using System.IO;
using Android.Content;

namespace Android.Provider
{
    public class Settings
    {
        public static class Secure
        {
            public const string AndroidId = "android_id";

            static readonly Lazy<string> androidId = new Lazy<string>(() =>
            {
                // A 64-bit number in hex, as Android makes on a device's first boot.
                var machineId = File.Exists("/etc/machine-id") ? File.ReadAllText("/etc/machine-id").Trim() : "";
                return machineId.Length >= 16 ? machineId.Substring(0, 16) : Guid.NewGuid().ToString("N").Substring(0, 16);
            });

            /// <summary>The secure setting of that name; null for a setting the device does not have.</summary>
            public static string GetString(ContentResolver resolver, string name)
            {
                return name == AndroidId ? androidId.Value : null;
            }
        }
    }
}
