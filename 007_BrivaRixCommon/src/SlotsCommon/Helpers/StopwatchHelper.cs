using System;
using System.Diagnostics;

namespace Slots.Common.Helpers
{
    public static class StopwatchHelper
    {
        /// <summary>
        /// Times the work up to the disposal of what this returns, then writes the name and the
        /// milliseconds taken to log, e.g. "Lobby loading: 120 ms".
        /// </summary>
        public static IDisposable Profile(string name, Action<string> log)
        {
            return new Measure(name, log);
        }

        private sealed class Measure : IDisposable
        {
            private readonly string _name;
            private readonly Action<string> _log;
            private readonly Stopwatch _stopwatch = Stopwatch.StartNew();

            public Measure(string name, Action<string> log)
            {
                _name = name;
                _log = log;
            }

            public void Dispose()
            {
                _stopwatch.Stop();
                _log(string.Format("{0}: {1} ms", _name, _stopwatch.ElapsedMilliseconds));
            }
        }
    }
}
