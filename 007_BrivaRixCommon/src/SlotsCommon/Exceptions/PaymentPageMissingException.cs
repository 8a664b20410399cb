namespace Slots.Common.Exceptions
{
    /// <summary>
    /// The server has no price page for what the player wants to buy.
    /// </summary>
    public class PaymentPageMissingException : AppException
    {
        public PaymentPageMissingException()
        {
        }

        public PaymentPageMissingException(string message)
            : base(message)
        {
        }
    }
}
