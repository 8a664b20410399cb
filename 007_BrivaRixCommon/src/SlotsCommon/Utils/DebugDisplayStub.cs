using Evtero;

namespace Slots.Common.Utils
{
    /// <summary>
    /// The debug display of a release build: it shows nothing.
    /// </summary>
    public class DebugDisplayStub : IDebugDisplay
    {
        public bool ShowRunningLog { get; set; }

        public void Update(GameTime time)
        {
        }
    }
}
