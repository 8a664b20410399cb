namespace Plugin.Common.Slot.Events.PaytableEvents
{
    /// <summary>
    /// The player pressed the slot's paytable button.
    /// </summary>
    public class PaytablePressed
    {
    }
}
