namespace Slots.Common.Lobby.Model.Payments
{
    /// <summary>
    /// The double-XP package and how long it lasts.
    /// </summary>
    public class XPMultiplierCurrencyInfo : CurrencyInfoBase
    {
        public int durationInMinutes { get; set; }
    }
}
