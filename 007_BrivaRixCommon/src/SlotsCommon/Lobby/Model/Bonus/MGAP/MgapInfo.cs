using System.Collections.Generic;

namespace Slots.Common.Lobby.Model.Bonus.MGAP
{
    /// <summary>
    /// Mini-games after purchase the player is owed: one transaction id per purchase.
    /// </summary>
    public class MgapInfo
    {
        public List<int> transactions { get; set; }
    }
}
