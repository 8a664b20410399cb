namespace Slots.Common.Lobby.Model.Payments
{
    /// <summary>
    /// A package on a price page: its store product id and its price in dollars.
    /// </summary>
    public class CurrencyInfoBase
    {
        public string productId { get; set; }
        public double cost { get; set; }
    }
}
