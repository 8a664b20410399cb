namespace Slots.Common.Lobby.Model.Payments
{
    /// <summary>
    /// The price of unlocking a machine before its level.
    /// </summary>
    public class UnlockMachineCurrencyInfo : CurrencyInfoBase
    {
        public int gameSubTypeId { get; set; }
        public string machineName { get; set; }
    }
}
