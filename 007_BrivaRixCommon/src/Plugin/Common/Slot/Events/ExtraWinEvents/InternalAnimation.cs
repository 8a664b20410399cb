namespace Plugin.Common.Slot.Events.ExtraWinEvents
{
    /// <summary>
    /// An animation of the slot's own started or ended; while one runs the slot takes no touches.
    /// </summary>
    public class InternalAnimation
    {
        public InternalAnimation(bool started)
        {
            Started = started;
        }

        public bool Started { get; private set; }
    }
}
