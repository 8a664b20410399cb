// Stand-in for the Android host (Mono.Android): java.util.TimeZone, the machine's local time zone.
using System;
using Android.Runtime;

namespace Java.Util
{
    [Register("java/util/TimeZone", DoNotGenerateAcw = true)]
    public class TimeZone : Java.Lang.Object
    {
        readonly TimeZoneInfo zone;

        TimeZone(TimeZoneInfo zone)
        {
            this.zone = zone;
        }

        public static TimeZone Default
        {
            get { return new TimeZone(TimeZoneInfo.Local); }
        }

        /// <summary>The zone's offset from UTC in milliseconds at the time given in milliseconds since 1970.</summary>
        public int GetOffset(long date)
        {
            return (int)zone.GetUtcOffset(DateTimeOffset.FromUnixTimeMilliseconds(date)).TotalMilliseconds;
        }
    }
}
