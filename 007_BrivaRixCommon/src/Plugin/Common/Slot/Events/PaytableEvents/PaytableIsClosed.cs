namespace Plugin.Common.Slot.Events.PaytableEvents
{
    /// <summary>
    /// The paytable over the slot closed.
    /// </summary>
    public class PaytableIsClosed
    {
    }
}
