using Evtero.Input;

namespace Evtero.Events
{
    /// <summary>
    /// A touch sent down a scene: objects on top get it first, and an object that accepts it keeps
    /// it from the objects below. Touch is where the touch began, so every event of one touch goes
    /// to the objects under its start.
    /// </summary>
    public abstract class AbstractTouchEvent : Event
    {
        protected AbstractTouchEvent(Touch touch)
        {
            Touch = touch;
        }

        public Touch Touch { get; private set; }

        public bool Accepted { get; private set; }

        public void Accept()
        {
            Accepted = true;
        }
    }
}
