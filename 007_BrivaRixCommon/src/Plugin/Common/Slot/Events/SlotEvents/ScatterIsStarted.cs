namespace Plugin.Common.Slot.Events.SlotEvents
{
    /// <summary>
    /// The slot's scatter game began.
    /// </summary>
    public class ScatterIsStarted
    {
    }
}
