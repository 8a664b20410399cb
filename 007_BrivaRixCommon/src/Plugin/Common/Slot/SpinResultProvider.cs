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
                Bet = new Bet { Value = (int)obj.bet },
                ExperienceMultiplier = obj.experienceMultiplier,
                IsScatter = obj.isScatter,
                ScatterType = obj.scatterType,
                CurrentFreeSpins = obj.currentFreeSpins,
                TotalFreeSpins = obj.totalFreeSpins,
                FreeSpinsAmount = obj.freeSpinsAmount,
                giftFreeSpins = obj.giftFreeSpins,
                IsNextSpinWillBeGift = obj.isNextSpinWillBeGift,
                FreeSpins = obj.freeSpins == null ? new FreeSpin()
                    : new FreeSpin { IsBegin = obj.freeSpins.isBegin, IsGift = obj.freeSpins.isGift, Count = obj.freeSpins.count },
                ReSpinCount = obj.reSpinCount
            };
        }
    }
}
