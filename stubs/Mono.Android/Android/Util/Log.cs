// Stand-in for the Android host (Mono.Android): android.util.Log, the device's log (logcat); here the process's standard error, a line a message as "I/Tag: message".
using System;

namespace Android.Util
{
    public static class Log
    {
        const string Letters = "??VDIWEA";

        /// <summary>Writes the message under the tag; returns the number of characters written.</summary>
        public static int Println(LogPriority priority, string tag, string msg)
        {
            int p = (int)priority;
            var line = (p >= 0 && p < Letters.Length ? Letters[p] : '?') + "/" + tag + ": " + msg;
            Console.Error.WriteLine(line);
            return line.Length;
        }
    }
}
