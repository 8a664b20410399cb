namespace Slots.Common.Payments
{
    /// <summary>
    /// Why a payment failed: the store's answers, the server's check of the purchase, and the
    /// payment provider's refusals.
    /// </summary>
    public enum PaymentError
    {
        None,
        BillingUnavailable,
        ItemAlreadyOwned,
        InternalError,
        VerificationFailed,
        EmptyPaymentResult,
        InvalidReceiptValidation,
        StartRestore,
        ProductInactiveOrDeleted,
        DuplicateSignature,
        FraudControlBlocked,
        PaymentMethodFailure,
        CreditCardExpired,
        BankDeclined,
        SessionTimeout,
        ParameterError,
        CurrencyMismatch,
        InvalidAccount,
        CallWithLowerCase,
        InvalidObject,
        NoBankAssigned,
        RestrictedCountry,
        StoreFrontFailure,
        LocalPaymentPending,
        LocalPaymentSuccess,
        LocalPaymentPendingUpdateStore
    }
}
