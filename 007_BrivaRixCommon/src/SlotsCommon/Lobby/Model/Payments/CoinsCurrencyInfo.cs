namespace Slots.Common.Lobby.Model.Payments
{
    /// <summary>
    /// A coins package: the coins, the discount in percent and the coins with it.
    /// </summary>
    public class CoinsCurrencyInfo : CurrencyInfoBase
    {
        public long quantity { get; set; }
        public long discount { get; set; }
        public long quantityWithDiscount { get; set; }
        public bool isDefault { get; set; }
    }
}
