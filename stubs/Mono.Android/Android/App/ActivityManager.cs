// Stand-in for the Android host (Mono.Android): android.app.ActivityManager, the device's memory as the runtime sees it.
using System;
using Android.Runtime;

namespace Android.App
{
    [Register("android/app/ActivityManager", DoNotGenerateAcw = true)]
    public class ActivityManager : Java.Lang.Object
    {
        internal ActivityManager()
        {
        }

        public void GetMemoryInfo(MemoryInfo outInfo)
        {
            var info = GC.GetGCMemoryInfo();
            outInfo.TotalMem = info.TotalAvailableMemoryBytes;
            outInfo.AvailMem = Math.Max(0, info.TotalAvailableMemoryBytes - info.MemoryLoadBytes);
        }

        [Register("android/app/ActivityManager$MemoryInfo", DoNotGenerateAcw = true)]
        public class MemoryInfo : Java.Lang.Object
        {
            public long AvailMem { get; set; }

            public long TotalMem { get; set; }
        }
    }
}
