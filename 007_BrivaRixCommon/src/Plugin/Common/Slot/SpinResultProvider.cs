using System.Linq;
using ReelsEngine.BaseGame.ReelNetAPI;
using Slots.Common.Plugin.Model;

namespace Plugin.Common.Slot
{
    /// <summary>
    /// The server's spin as the reels engine takes it.
    /// </summary>
    public class SpinResultProvider : ISpinProvider<SpinResult>
    {
        public SpinResponse ConvertObject(SpinResult obj)
        {
            return new SpinResponse
            {
                ViewReels = obj.viewReels,
                WinLines = (obj.winLines ?? Enumerable.Empty<WinLine>())
                    .Select(l => new Line { LineIndex = l.lineIndex, IconsIndexes = l.iconsIndexes, WinAmount = l.winAmount }).ToList(),
                WinAmount = obj.winAmount,
                IsBonus = obj.isBonus,
                miniGameId = obj.miniGameId,
                Bet = new Bet { Value = (int)obj.bet }
            };
        }
    }
}
