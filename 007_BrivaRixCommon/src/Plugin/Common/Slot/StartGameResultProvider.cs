using System.Collections.Generic;
using ReelsEngine.BaseGame.ReelNetAPI;
using Slots.Common.Plugin.Model;

namespace Plugin.Common.Slot
{
    /// <summary>
    /// The server's start of a machine as the reels engine takes it: a bonus game left unfinished
    /// starts the machine in its bonus.
    /// </summary>
    public class StartGameResultProvider : IStartGameProvider<StartGameResult>
    {
        public StartGameResponse ConvertObject(StartGameResult obj)
        {
            var hasBonus = obj.bonus != null;
            return new StartGameResponse
            {
                InitialReels = obj.reels,
                ViewReels = obj.viewReels,
                HasBonus = hasBonus,
                BonusNumber = hasBonus ? obj.bonus.miniGameId : 0,
                SpinResponse = new SpinResponse
                {
                    ViewReels = obj.viewReels,
                    WinLines = new List<Line>(),
                    IsBonus = hasBonus,
                    miniGameId = hasBonus ? obj.bonus.miniGameId : 0
                }
            };
        }
    }
}
