using Slots.Common.Lobby.Model.Bonus.MGAP;

namespace Slots.Common.Events
{
    /// <summary>
    /// Coins were bought; carries the mini-games after purchase the answer already named.
    /// </summary>
    public class CoinsPurchasedEvent
    {
        public CoinsPurchasedEvent(MgapInfo mgapInfo)
        {
            MGAPInfo = mgapInfo;
        }

        public MgapInfo MGAPInfo { get; private set; }
    }
}
