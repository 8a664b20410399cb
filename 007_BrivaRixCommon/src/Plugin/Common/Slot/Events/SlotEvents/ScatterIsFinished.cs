namespace Plugin.Common.Slot.Events.SlotEvents
{
    /// <summary>
    /// The slot's scatter game ended.
    /// </summary>
    public class ScatterIsFinished
    {
    }
}
