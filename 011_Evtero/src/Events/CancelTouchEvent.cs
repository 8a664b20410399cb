using Evtero.Input;

namespace Evtero.Events
{
    /// <summary>The touch that began at Touch ends without effect: pressed objects let go.</summary>
    public class CancelTouchEvent : AbstractTouchEvent
    {
        public CancelTouchEvent(Touch touch)
            : base(touch)
        {
        }
    }
}
