using Evtero.Input;

namespace Evtero.Events
{
    /// <summary>A finger held down in place for a while.</summary>
    public class LongTouchEvent : AbstractTouchEvent
    {
        public LongTouchEvent(Touch touch)
            : base(touch)
        {
        }
    }
}
