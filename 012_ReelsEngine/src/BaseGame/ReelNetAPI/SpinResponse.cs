/*
 * Plain data classes describing results: a SpinResponse with reels, winning lines, free spin,
 * bonus, scatter, collapse and multiplier details, scatter choices, and the state sent when a game
 * starts. They hold no logic, and several fields are typed as object or non-generic IList, so
 * their contents are not fixed here.
 */
using System.Collections.Generic;

namespace ReelsEngine.BaseGame.ReelNetAPI
{
	public class Line
	{
		public int LineIndex;
		public List<int> IconsIndexes;
		public long WinAmount;
	}

	public class FreeSpin
	{
		public bool IsBegin;
		public bool IsGift;
		public int Count;
	}

	public class SuperStack
	{
		public List<int> IconPositions;
		public int WinIcon;
		public int Multiplier;
	}

	public class ScatterInfo
	{
		public double ProgressiveMultiplier;
		public int Id;
		public int FreeSpinsMultiplier;
		public int FreeSpinCount;
		public bool Bonus;
		public int BetMultiplier;
	}

	public class SpinResponse
	{
		/// <summary>
		/// Has the same List&lt;List&lt;int&gt;&gt; shape as the viewReels taken by
		/// SlotBehavior.StopSpin and AfterSpin, and WinLines is the List&lt;Line&gt; that AfterSpin
		/// takes.
		/// </summary>
		public List<List<int>> ViewReels;
		public List<Line> WinLines;
		public int CurrentFreeSpins;
		public int TotalFreeSpins;
		public bool IsBonus;
		public int BonusNumber;
		public bool IsScatter;
		public string ScatterType;
		public Bet Bet;
		public int LinesCount;
		public long WinAmount;
		public long CollapsingWinAmount;
		public double FreeSpinsAmount;
		public bool FiveInRow;
		public bool IsNextSpinWillBeGift;

        public long giftFreeSpins;
		
		public object lastScatterChoose;
		public int freeSpinModeId;
		public int miniGameId;
		public int regularSpinsMultiplier;

        public System.Collections.IList ProgressiveStates;
        public System.Collections.IList PreviousCollapsedIcons;

        public string WinType;

        public object RateStatusEnum;
        public object LevelRewards;

        public List<SuperStack> SuperStacks;

        public double ExperienceMultiplier;
        public int IncreasingFreeSpinMultiplier;

        public bool IsCollapsing;

        public FreeSpin FreeSpins;
        public int ReSpinCount;

        public double FreeSpinsMultiplier;
    }

	public class ScatterResponse
	{
		public List<int> PossibleWins;
		public List<ScatterInfo> ScatterInfos;
		public double ProgressivePrize;
	}

	public class StartGameResponse
	{
		public List<List<int>> InitialReels;
		public List<List<int>> ViewReels;
		public List<List<int>> SpinedReels;
		
		public int CurrentFreeSpins;
		public bool HasBonus;
		public int BonusNumber;
		/// <summary>
		/// A start-game result can carry a complete SpinResponse next to its own reel lists.
		/// </summary>
		public SpinResponse SpinResponse;

        public System.Collections.IList PreviousCollapsedIcons;
        public bool Collapsing;
    }
}
