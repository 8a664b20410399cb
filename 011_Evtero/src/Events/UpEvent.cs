using Evtero.Input;

namespace Evtero.Events
{
    /// <summary>A finger lifted: Touch is where it went down, UpTouch where it left.</summary>
    public class UpEvent : AbstractTouchEvent
    {
        public UpEvent(Touch touch, Touch upTouch)
            : base(touch)
        {
            UpTouch = upTouch;
        }

        public Touch UpTouch { get; private set; }
    }
}
