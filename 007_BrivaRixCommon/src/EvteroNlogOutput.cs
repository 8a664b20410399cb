using Evtero.Dev;
using NLog;

namespace BrivaRix.Common
{
    /// <summary>
    /// Routes Evtero engine output into NLog under the logger name "Evtero", all at Debug
    /// level.
    /// </summary>
    public class EvteroNlogOutput : ILogOuput
    {
        private readonly Logger Log = LogManager.GetLogger("Evtero");

        public void WriteLine(string format, params object[] args)
        {
            Log.Debug(format, args);
        }
    }
}
