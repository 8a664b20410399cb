using Evtero.Input;

namespace Evtero.Events
{
    /// <summary>A finger put down.</summary>
    public class TouchEvent : AbstractTouchEvent
    {
        public TouchEvent(Touch touch)
            : base(touch)
        {
        }
    }
}
