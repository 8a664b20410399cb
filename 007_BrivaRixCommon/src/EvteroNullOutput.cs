using Evtero.Dev;

namespace BrivaRix.Common
{
    /// <summary>
    /// Discards all Evtero engine output.
    /// </summary>
    public class EvteroNullOutput : ILogOuput
    {
        public void WriteLine(string format, params object[] args)
        {
        }
    }
}
