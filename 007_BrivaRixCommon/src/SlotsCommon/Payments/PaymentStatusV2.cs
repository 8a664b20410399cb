namespace Slots.Common.Payments
{
    /// <summary>
    /// Where a payment stands: the store charged (ReadyForConsume), the server credited it
    /// (Success), the player backed out (Cancelled) or it failed (Error, with its PaymentError).
    /// </summary>
    public enum PaymentStatusV2
    {
        None,
        ReadyForConsume,
        Success,
        Cancelled,
        Error,
        Pending,
        PartialSuccess,
        PromotionVideoFreePurchase,
        ErrorVerified,
        PlaytomicError,
        Verified,
        Duplicate
    }
}
