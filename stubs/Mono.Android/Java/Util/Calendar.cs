// Stand-in for the Android host (Mono.Android): java.util.Calendar, a point in time that fields are added to.
using System;
using Android.Runtime;

namespace Java.Util
{
    [Register("java/util/Calendar", DoNotGenerateAcw = true)]
    public class Calendar : Java.Lang.Object
    {
        Calendar()
        {
            TimeInMillis = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        }

        /// <summary>A new calendar set to now.</summary>
        public static Calendar Instance
        {
            get { return new Calendar(); }
        }

        /// <summary>Milliseconds since 1970-01-01 UTC.</summary>
        public long TimeInMillis { get; set; }

        public void Add(CalendarField field, int amount)
        {
            // Milliseconds are the one field here.
            TimeInMillis += amount;
        }
    }
}
