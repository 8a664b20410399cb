/*
 * Supplies icons for reel positions, each addressed per reel by an enumeration index, and lays out
 * multi-position long icons as runs of encoded parts. A lookup first takes the win tape icon
 * mapped to that index, then a per-reel override map, then the spun reel rows taken modulo their
 * count. GetNext reads a window of upcoming icons and lets MapLongIcons rewrite the override map
 * when a long icon fits. It then reads the index again. SetSpinedReels must come before GetNext,
 * since every lookup reads spinedReels. SetMappedWinIndex clears overrides hit by win positions;
 * once every line of a reel is set, it extends long win icons beyond the mapped lines.
 */
using System.Collections.Generic;
using System.Linq;

namespace ReelsEngine
{
	public class LongIconEnumerator : IIconEnumerator
	{
		List<List<int>> initialReels;

		List<List<int>> spinedReels;

		List<IconDescr> longIcons;

		/// <summary>
		/// One bit per line, set by SetMappedWinIndex; when all bits are set, the reel's win
		/// positions are complete.
		/// </summary>
		int[] reelMask;

		/// <summary>
		/// The low lineCount bits set, e.g. 3 lines give 7.
		/// </summary>
		int fullReelMask;

		protected int[][] winTapes;

		/// <summary>
		/// Per reel, the enumeration index each line was mapped to; uint.MaxValue marks an unset
		/// line.
		/// </summary>
		protected uint[][] mappedWinIndex;

		protected int reelCount;

		protected int lineCount;

		/// <summary>
		/// Length of the longest long icon, and so the number of indexes GetNext inspects.
		/// </summary>
		private readonly int _windowSize;

		/// <summary>
		/// Per reel, overrides from enumeration index to icon; long icon parts are stored as icon *
		/// 100 + part number.
		/// </summary>
		private readonly Dictionary<uint, int>[] _map;

		public LongIconEnumerator(
			int reelCount, 
			int lineCount, 
			List<IconDescr> longIcons)
		{
			this.reelMask = new int[reelCount];
			this.fullReelMask = (1 << lineCount) - 1;
			this.reelCount = reelCount;
			this.lineCount = lineCount;
			this.longIcons = longIcons;

			this.winTapes = new int[reelCount][];
			this.mappedWinIndex = new uint[reelCount][];
			// Max throws on an empty sequence, so longIcons needs at least one entry.
			_windowSize = longIcons.Select(longIcon => longIcon.Length).Max();
			_map = new Dictionary<uint, int>[reelCount];
			for (var i = 0; i < reelCount; i++)
			{
				_map[i] = new Dictionary<uint, int>();
			}
		}

		public void SetInitialReels(List<List<int>> initialReels)
		{
			this.initialReels = initialReels;
			for (var i = 0; i < reelCount; i++)
			{
				for (var j = 0; j < lineCount; j++)
				{
					// Indexes read rows in reverse: with 3 lines, index 0 takes row 2 and index 2
					// takes row 0.
					_map[i][(uint)j] = initialReels[lineCount - j - 1][i];
				}
			}
		}

		public void SetSpinedReels(List<List<int>> spinedReels)
		{
			this.spinedReels = spinedReels;
		}

		public int GetNext(int reelIndex, uint enumerationIndex)
		{
			// The window is built and possibly written into _map before the index is looked up, so
			// the result reflects a long icon placed just now.
			var window = GetIconsInWindow(reelIndex, enumerationIndex);
			MapLongIcons(reelIndex, window);
			var next = GetNextInternal(reelIndex, enumerationIndex);
			return next;
		}

		public int GetInitial(int reelIndex, uint enumerationId)
		{
			return GetNext(reelIndex, enumerationId);
		}

		public void SetWinTapes(int reel, IEnumerable<int> tapes)
		{
			winTapes[reel] = tapes.ToArray();
		}

		public void SetWinIndex(int reel, int line, int winIndex)
		{
			if (winTapes[reel] == null)
				winTapes[reel] = new int[lineCount];
			winTapes[reel][line] = winIndex;
		}

		public void SetMappedWinIndex(int reel, int line, uint enumerationId)
		{
			reelMask[reel] |= 1 << line;

			if (mappedWinIndex[reel] == null)
				mappedWinIndex[reel] = Enumerable.Repeat(uint.MaxValue, lineCount).ToArray();
			mappedWinIndex[reel][line] = enumerationId;
			// An existing override is replaced from further along the spun reels. So is each lower
			// index whose value climbs by one from it, which is the rest of a long icon that
			// MapLongIcons laid out as 701, 702 and so on downward.
			if (_map[reel].ContainsKey(enumerationId))
			{
				var tmpValue = _map[reel][enumerationId];
				_map[reel][enumerationId] = GetNearestNotLongIcon(reel, enumerationId + (uint)_windowSize);
				while (_map[reel].ContainsKey(--enumerationId) && _map[reel][enumerationId] == ++tmpValue)
				{
					_map[reel][enumerationId] = GetNearestNotLongIcon(reel, enumerationId + (uint)_windowSize);
				}
			}
			// The mask is cleared before correcting, so the next full set of lines triggers
			// correction again.
			if (reelMask[reel] == fullReelMask)
			{
				reelMask[reel] = 0;
				CorrectLongWinIcons(reel);
			}
		}

		/// <summary>
		/// Returns the line whose mapped index equals enumerationIndex, with that line's tape icon,
		/// or -1 with icon 0.
		/// </summary>
		private int TryGetWinIcon(int reelIndex, uint enumerationIndex, out int icon)
		{
			var index = -1;
			icon = 0;
			if (mappedWinIndex[reelIndex] != null)
				index = System.Array.FindIndex(mappedWinIndex[reelIndex], delegate(uint arg) { return arg == enumerationIndex; });
			if (index != -1)
				icon = winTapes[reelIndex][index];
			return index;
		}

		private int GetNextInternal(int reelIndex, uint enumerationIndex)
		{
			if (spinedReels.Count > 0)
			{
				int winIcon;
				if (TryGetWinIcon(reelIndex, enumerationIndex, out winIcon) != -1)
					return winIcon;
				if (_map != null && _map[reelIndex] != null && _map[reelIndex].TryGetValue(enumerationIndex, out winIcon))
					return winIcon;
				// The long cast keeps large uint values non-negative before the modulo; a row
				// shorter than reelIndex, or no rows at all, gives 0.
				var arrayRow = (int)((long)enumerationIndex % spinedReels.Count);
				if (reelIndex < spinedReels[arrayRow].Count)
					return spinedReels[arrayRow][reelIndex];
			}
			return 0;
		}

		private List<KeyValuePair<uint, int>> GetIconsInWindow(int reelNum, uint curEnumerationIndex)
		{
			var window = new List<KeyValuePair<uint, int>>();
			// Inserting at the front puts the highest index first: window[0] is
			// curEnumerationIndex + _windowSize - 1 and the last entry is curEnumerationIndex.
			for (var i = curEnumerationIndex; i < curEnumerationIndex + _windowSize; i++)
			{
				window.Insert(0, new KeyValuePair<uint, int>(i, GetNextInternal(reelNum, i)));
			}
			return window;
		}

		private bool CheckLongIcon(List<KeyValuePair<uint, int>> window, IconDescr iconDescr)
		{
			var equalLongIcon = true;
			// Compares the first Length entries, which are the highest indexes of the window.
			for (var i = 0; i < iconDescr.Length && equalLongIcon != false; i++)
			{
				equalLongIcon = window[i].Value == iconDescr.IconIndex;
			}
			return equalLongIcon;
		}

		private bool CheckAndCorrect(List<KeyValuePair<uint, int>> window, int reelIndex, IconDescr iconDescr)
		{
			if (CheckLongIcon(window, iconDescr))
				return true;
			// If the current index already shows the icon, the lowest Length entries are
			// overwritten with it until one is held by a win position, which stops the loop and
			// returns false; edits made before that stay in the window.
			var currVal = window.Last();
			var equalLongIcon = currVal.Value == iconDescr.IconIndex;
			int tmpInt;
			for (var i = 0; i < iconDescr.Length && equalLongIcon != false; i++)
			{
				if (TryGetWinIcon(reelIndex, window[window.Count - 1 - i].Key, out tmpInt) == -1)
				{
					currVal = window[window.Count - 1 - i];
					window[window.Count - 1 - i] = new KeyValuePair<uint, int>(currVal.Key, iconDescr.IconIndex);
				}
				else
				{
					equalLongIcon = false;
				}
			}
			return equalLongIcon;
		}

		/// <summary>
		/// The first long icon that fits is used. Its parts go to _map as icon * 100 + part, with
		/// part 1 at the highest index, so icon 7 of length 3 gives 701, 702, 703 going down. A win
		/// position on any of those indexes gets the same encoded value in its tape.
		/// </summary>
		private void MapLongIcons(int reelIndex, List<KeyValuePair<uint, int>> window)
		{
			foreach (var longIcon in longIcons)
			{
				if (CheckAndCorrect(window, reelIndex, longIcon))
				{
					for (var i = 0; i < longIcon.Length; i++)
					{
						_map[reelIndex][window[i].Key] = window[i].Value * 100 + i + 1;	
						// set fake win tape icon value
						int winTapeIndex;
						// The return value is assigned after the out argument, so winTapeIndex
						// ends up holding the line index.
						if ((winTapeIndex = TryGetWinIcon(reelIndex, window[i].Key, out winTapeIndex)) != -1)
							winTapes[reelIndex][winTapeIndex] = window[i].Value * 100 + i + 1;
					}
					break;
				}
			}
		}

		private bool IsLongIcon(int icon)
		{
			for (var i = 0; i < longIcons.Count; i++)
			{
				if (icon == longIcons[i].IconIndex)
					return true;
			}
			return false;
		}

		/// <summary>
		/// Walks rows upward from enumerationIndex, wrapping by modulo, until this reel shows an
		/// icon that is not long, and returns that icon.
		/// </summary>
		private int GetNearestNotLongIcon(int reelIndex, uint enumerationIndex)
		{
			int arrayRow;
			do 
			{
				arrayRow = (int)((long)enumerationIndex % spinedReels.Count);
				enumerationIndex++;
			}
			while (IsLongIcon(spinedReels[arrayRow][reelIndex]));
			return spinedReels[arrayRow][reelIndex];
		}

		private void CorrectLongWinIcons(int reel)
		{
			// For each long icon, the tail is corrected before the head.
			for (var j = 0; j < longIcons.Count; j++)
			{
				CheckAndCorrectTailLongWinIcon(reel, longIcons[j]);
				CheckAndCorrectHeadLongWinIcon(reel, longIcons[j]);
			}
		}

		/// <summary>
		/// Counts matching win icons from the last line backwards; a run longer than the icon is
		/// reduced by its length. The missing parts are written as the plain icon just below the
		/// last line's mapped index. If one of those indexes held part 1 of a placed long icon,
		/// that icon's remaining parts below the filled area are replaced with icons that are not
		/// long. Example: length 3 with a run of 1 fills enumId-1 and enumId-2; finding 501 at
		/// enumId-1 from a 3-long icon gives wrongEnd 3-(3-1-0)=1, which replaces enumId-3.
		/// </summary>
		private void CheckAndCorrectHeadLongWinIcon(int reel, IconDescr iconDescr)
		{
			var longIconLength = 0;
			for (var i = lineCount - 1; i >= 0; i--)
			{
				if (winTapes[reel][i] != iconDescr.IconIndex)
				{
					break;
				}
				longIconLength++;
			}
			if (longIconLength > iconDescr.Length)
				longIconLength -= iconDescr.Length;
			if (longIconLength > 0)
			{
				var enumId = mappedWinIndex[reel][lineCount - 1];
				var wrongEnd = 0;
				for (uint i = 0; i < (iconDescr.Length - longIconLength); i++)
				{
					if (_map[reel].ContainsKey(enumId - i - 1))
					{
						for (var j = 0; j < longIcons.Count; j++)
						{
							if (_map[reel][enumId - i - 1] == longIcons[j].IconIndex * 100 + 1)
							{
								wrongEnd = longIcons[j].Length - (iconDescr.Length - longIconLength - (int)i);
								break;
							}
						}
					}
					_map[reel][enumId - i - 1] = iconDescr.IconIndex;
				}
				if (wrongEnd > 0)
				{
					for (uint i = 0; i < wrongEnd; i++)
					{
						_map[reel][enumId - (uint)(iconDescr.Length - longIconLength) - i - 1] = GetNearestNotLongIcon(reel, enumId + (uint)i);
					}
				}
			}
		}

		private void CheckAndCorrectTailLongWinIcon(int reel, IconDescr iconDescr)
		{
			var longIconLength = 0;
			for (var i = 0; i < lineCount; i++)
			{
				if (winTapes[reel][i] != iconDescr.IconIndex)
				{
					break;
				}
				longIconLength++;
			}
			if (longIconLength > iconDescr.Length)
				longIconLength -= iconDescr.Length;
			if (longIconLength > 0)
			{
				var enumId = mappedWinIndex[reel][0];
				for (uint i = 0; i < (iconDescr.Length - longIconLength); i++)
				{
					_map[reel][enumId + i + 1] = iconDescr.IconIndex;
				}
			}
		}
	}
}
