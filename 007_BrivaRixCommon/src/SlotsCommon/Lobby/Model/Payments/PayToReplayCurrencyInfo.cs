namespace Slots.Common.Lobby.Model.Payments
{
    /// <summary>
    /// The price of playing a bonus game again.
    /// </summary>
    public class PayToReplayCurrencyInfo : CurrencyInfoBase
    {
    }
}
