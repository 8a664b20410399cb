using System;
using System.Collections.Generic;
using System.IO;

namespace Slots.Common.Analytics
{
    /// <summary>
    /// Keeps the exceptions of a crash in a file, so that the next run reports them.
    /// </summary>
    public static class GoogleAnalyticsCrashHandler
    {
        private const string Separator = "\n--- trace ---\n";

        private static readonly object Lock = new object();

        private static string TracesPath
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "crash_traces.txt"); }
        }

        public static void WriteTrace(Exception exception)
        {
            lock (Lock)
                File.AppendAllText(TracesPath, exception + Separator);
        }

        /// <summary>
        /// The traces kept since they were last taken; taking them empties the file.
        /// </summary>
        public static IEnumerable<string> GetTraces()
        {
            lock (Lock)
            {
                if (!File.Exists(TracesPath))
                    return new string[0];
                var traces = File.ReadAllText(TracesPath).Split(new[] { Separator }, StringSplitOptions.RemoveEmptyEntries);
                File.Delete(TracesPath);
                return traces;
            }
        }
    }
}
