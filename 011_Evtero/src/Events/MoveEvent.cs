using Evtero.Input;

namespace Evtero.Events
{
    /// <summary>A finger moved: Touch is where it went down, MoveTouch where it is now.</summary>
    public class MoveEvent : AbstractTouchEvent
    {
        public MoveEvent(Touch touch, Touch moveTouch)
            : base(touch)
        {
            MoveTouch = moveTouch;
        }

        public Touch MoveTouch { get; private set; }
    }
}
