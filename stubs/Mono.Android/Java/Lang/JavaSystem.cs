// Stand-in for the Android host (Mono.Android): java.lang.System.
using System;

namespace Java.Lang
{
    public static class JavaSystem
    {
        /// <summary>Milliseconds since 1970-01-01 UTC.</summary>
        public static long CurrentTimeMillis()
        {
            return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        }
    }
}
