namespace Slots.Common.Analytics.EventStreaming
{
    public enum Respin_dialog_type_id
    {
        RESPIN_OFFER,
        RESPIN_BONUS,
        Output
    }
}
