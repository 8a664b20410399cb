using Evtero;

namespace Slots.Common.Utils
{
    /// <summary>
    /// An on-screen display of developer information, updated each frame.
    /// </summary>
    public interface IDebugDisplay
    {
        bool ShowRunningLog { get; set; }

        void Update(GameTime time);
    }
}
