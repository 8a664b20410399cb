namespace Plugin.Common.Slot.Events.PaytableEvents
{
    /// <summary>
    /// The paytable is shown over the slot.
    /// </summary>
    public class PaytableIsOpened
    {
    }
}
