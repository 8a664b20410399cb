namespace Slots.Common.Analytics.EventStreaming
{
    public enum Respin_dialog_action_id
    {
        NULL,
        PURCHASE_COMPLETED,
        BUY,
        CONTINUE,
        COLLECT_BONUS,
        CLOSE_POPUP,
        SpinNow,
        Close
    }
}
