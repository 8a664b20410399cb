namespace Plugin.Common.Slot.Events.SlotEvents
{
    /// <summary>
    /// The popup over the slot closed.
    /// </summary>
    public class PopupIsClosed
    {
    }
}
