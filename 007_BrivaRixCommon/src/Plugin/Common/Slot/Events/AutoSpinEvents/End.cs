namespace Plugin.Common.Slot.Events.AutoSpinEvents
{
    /// <summary>
    /// The slot's auto spins stopped.
    /// </summary>
    public class End
    {
    }
}
