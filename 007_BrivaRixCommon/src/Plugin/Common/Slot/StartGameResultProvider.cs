using System.Collections.Generic;
using ReelsEngine.BaseGame.ReelNetAPI;
using Slots.Common.Plugin.Model;

namespace Plugin.Common.Slot
{
    /// <summary>
    /// The server's start of a machine as the reels engine takes it: a bonus game left unfinished
    /// starts the machine in its bonus, a series of free spins or re-spins held in that series.
    /// </summary>
    public class StartGameResultProvider : IStartGameProvider<StartGameResult>
    {
        public StartGameResponse ConvertObject(StartGameResult obj)
        {
            var hasBonus = obj.bonus != null;
            var spin = obj.series != null ? new SpinResultProvider().ConvertObject(obj.series) : new SpinResponse
            {
                ViewReels = obj.viewReels,
                WinLines = new List<Line>()
            };
            spin.IsBonus = hasBonus;
            spin.miniGameId = hasBonus ? obj.bonus.miniGameId : 0;
            return new StartGameResponse
            {
                InitialReels = obj.reels,
                ViewReels = obj.viewReels,
                HasBonus = hasBonus,
                BonusNumber = spin.miniGameId,
                CurrentFreeSpins = spin.CurrentFreeSpins,
                SpinResponse = spin
            };
        }
    }
}
