namespace Plugin.Common.Slot.Events.SlotEvents
{
    /// <summary>
    /// A popup opened over the slot; the slot holds its spins until PopupIsClosed.
    /// </summary>
    public class PopupIsOpened
    {
    }
}
