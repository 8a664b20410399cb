/*
 * Turns the reel grids a spin produces into drawable ids, collapsing runs of one repeated symbol
 * id into a single multi-cell symbol. Grids are rows of lines, each row holding one id per reel.
 * SetInitialReels and SetSpinedReels copy and collapse whole grids, GetNext serves ids per reel
 * and enumeration index, and SetWinTapes, once the stop reel of a reel group arrives, collapses
 * that group's win rows and corrects cells above and below them. GetNext must already have run for
 * each reel of the group, since _enumerationCache is the base every correction id is counted from;
 * both system properties must be set before win tapes arrive.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ReelsEngine.Systems;

namespace ReelsEngine
{
	public class SymbolEnumerator : IIconEnumerator, ISymbolPlacementSystemAware, IEntityCacheSystemAware
	{
		private const int NonDrawableIconId = -1;

		private readonly int _reelCount;
		private readonly int _lineCount;
		private readonly IDictionary<int, Symbol[]> _symbols;

		private readonly int _symbolReelsCount;

		/// <summary>
		/// Per reel group: the lowest and highest reel index bound every scan of that group, and
		/// the last listed reel is the one whose win tape triggers MapWinSymbols.
		/// </summary>
		private readonly int[] _firstSymbolReel;
		private readonly int[] _lastSymbolReel;
		private readonly int[] _stopSymbolsReel;

		private int[][] _initialReels;
		/// <summary>
		/// An uncollapsed copy of the spin, so corrections can still read raw symbol ids after
		/// _spinedReels has been rewritten by MapFullSymbols.
		/// </summary>
		private int[][] _originalReels;
		private int[][] _spinedReels;
		private int[][] _correctionReels;

		/// <summary>
		/// Mapped index arrays hold the enumeration index each win or correction cell answers to;
		/// uint.MaxValue marks an unmapped cell.
		/// </summary>
		private readonly int[][] _winTapes;
		private readonly uint[][] _mappedWinIndex;
		/// <summary>
		/// Last enumeration index requested per reel in GetNext.
		/// </summary>
		private readonly uint[] _enumerationCache;
	
		private readonly int[][] _topCorrectionTapes;
		private readonly uint[][] _mappedTopCorrectionIndex;

		private readonly uint[][] _mappedBottomCorrectionIndex;

		public SymbolPlacementSystem SymbolPlacementSystem { get; set; }

		public EntityCacheMappingSystem EntityCacheMappingSystem { get; set; }

		public SymbolEnumerator(int reelCount, int lineCount, IEnumerable<Symbol> symbols, List<List<int>> correctionReels, int[][] symbolReels = null)
		{
			_reelCount = reelCount;

			_lineCount = lineCount;

			_correctionReels = ToArray(correctionReels);

			// Symbols sharing an Index are grouped and sorted with SymbolComparer, so the first
			// match picked later in MapWinSymbols and MapFullSymbols follows that order.
			var dictionary = new Dictionary<int, List<Symbol>>();
			foreach (var symbol in symbols.ToArray())
			{
				List<Symbol> list;
				if (!dictionary.TryGetValue(symbol.Index, out list))
				{
					list = new List<Symbol>();
					dictionary[symbol.Index] = list;
				}
				list.Add(symbol);
			}

			var comparer = new SymbolComparer();
			_symbols = new Dictionary<int, Symbol[]>(dictionary.Count);

			foreach (var pair in dictionary)
			{
				pair.Value.Sort(comparer);
				_symbols[pair.Key] = pair.Value.ToArray();
			}

			// Without reel groups all reels form one group listed in order, so its stop reel is
			// the last reel.
			if (symbolReels == null)
			{
				symbolReels = new int[1][];
				symbolReels[0] = new int[_reelCount];
				for (var i = 0; i < reelCount; i++)
				{
					symbolReels[0][i] = i;
				}
			}

			_symbolReelsCount = symbolReels.Length;

			_firstSymbolReel = new int[symbolReels.Length];
			_lastSymbolReel = new int[symbolReels.Length];
			_stopSymbolsReel = new int[symbolReels.Length];

			for (var i = 0; i < symbolReels.Length; i++)
			{
				_firstSymbolReel[i] = symbolReels[i].Min();
				_lastSymbolReel[i] = symbolReels[i].Max();
				_stopSymbolsReel[i] = symbolReels[i].Last();
			}

			// CreateArray takes the outer length first: win and top-correction tapes are indexed
			// [line][reel], the mapped indexes [reel][line].
			_winTapes = CreateArray(lineCount, reelCount, NonDrawableIconId);
			_mappedWinIndex = CreateArray(reelCount, lineCount, uint.MaxValue);
			_enumerationCache = new uint[_reelCount];

			_topCorrectionTapes = CreateArray(lineCount, reelCount, NonDrawableIconId);
			_mappedTopCorrectionIndex = CreateArray(reelCount, lineCount, uint.MaxValue);

			_mappedBottomCorrectionIndex = CreateArray(reelCount, lineCount, uint.MaxValue);
		}

		public void SetInitialReels(List<List<int>> initialReels)
		{
			_initialReels = ToArray(initialReels);
			// Correction reels fall back to a separate copy of the initial reels, left untouched
			// when MapFullSymbols rewrites _initialReels.
			if (_correctionReels == null)
			{
				_correctionReels = ToArray(initialReels);
			}
			MapFullSymbols(_initialReels);
		}

		public void SetSpinedReels(List<List<int>> spinedReels)
		{
			_spinedReels = ToArray(spinedReels);
			_originalReels = ToArray(spinedReels);
			MapFullSymbols(_spinedReels);
		}

		/// <summary>
		/// Lookup order: a win cell mapped to this index, then a top-correction cell, then the spun
		/// grid.
		/// </summary>
		public int GetNext(int reelIndex, uint enumerationIndex)
		{
			_enumerationCache[reelIndex] = enumerationIndex;
			var index = Array.FindIndex(_mappedWinIndex[reelIndex], arg => arg == enumerationIndex);
			if (index != -1)
			{
				return _winTapes[index][reelIndex];
			}
			index = Array.FindIndex(_mappedTopCorrectionIndex[reelIndex], arg => arg == enumerationIndex);
			if (index != -1)
			{
				return _topCorrectionTapes[index][reelIndex];
			}
			// Rows wrap around: with 5 spun rows, index 12 reads row 2.
			index = (int)(enumerationIndex % _spinedReels.Length);
			return _spinedReels[index][reelIndex];
		}

		public int GetInitial(int reelIndex, uint enumerationIndex)
		{
			var index = (int)(enumerationIndex % _initialReels.Length);
			return _initialReels[index][reelIndex];
		}

		/// <summary>
		/// tapes must supply at least _lineCount ids; only the group's stop reel triggers
		/// collapsing, so the group's other reels must be set before it.
		/// </summary>
		public void SetWinTapes(int reel, IEnumerable<int> tapes)
		{
			var array = tapes.ToArray();
			for (var i = 0; i < _lineCount; i++)
			{
				_winTapes[i][reel] = array[i];
			}

			for (var i = 0; i < _symbolReelsCount; i++)
			{
				if (reel == _stopSymbolsReel[i])
				{
					MapWinSymbols(i);
					break;
				}
			}
		}

		public void SetWinIndex(int reel, int line, int winIndex)
		{
			_winTapes[line][reel] = winIndex;
		}

		public void SetMappedWinIndex(int reel, int line, uint enumerationId)
		{
			_mappedWinIndex[reel][line] = enumerationId;
		}

		/// <summary>
		/// Works on one reel group; the two counters track how many rows a cut symbol reaches above
		/// the top and below the run, so the correction passes scan at least that deep.
		/// </summary>
		private void MapWinSymbols(int symbolReels)
		{
			var startReelIndex = _firstSymbolReel[symbolReels];
			var finishReelIndex = _lastSymbolReel[symbolReels];

			var nonCorrectableBonusLineCount = 0;
			var nonCorrectableWinLineCount = 0;

			// Map win symbols
			for (var lineIndex = 0; lineIndex < _lineCount; ++lineIndex)
			{
				for (var reelIndex = startReelIndex; reelIndex <= finishReelIndex; ++reelIndex)
				{
					Symbol[] symbols;
					if (_winTapes[lineIndex][reelIndex] == NonDrawableIconId || !_symbols.TryGetValue(_winTapes[lineIndex][reelIndex], out symbols) || symbols == null)
					{
						continue;
					}
					// Width is the run of equal ids to the right inside the group, e.g. 7,7,7 from
					// the group's first reel gives 3; the first symbol of exactly that width is
					// used, and with none the cell is left alone.
					var width = 1;
					while (reelIndex + width <= finishReelIndex && _winTapes[lineIndex][reelIndex] == _winTapes[lineIndex][reelIndex + width])
					{
						++width;
					}
					var symbol = symbols.FirstOrDefault(s => s.Width == width);
					if (symbol == null)
					{
						continue;
					}
					// Clears the run's columns row by row, moving down while the cell below in the
					// first column still holds the plain id; height ends as the number of rows
					// cleared.
					var height = 0;
					do
					{
						for (var dx = reelIndex; dx < reelIndex + width; ++dx)
						{
							_winTapes[lineIndex + height][dx] = NonDrawableIconId;
						}
						++height;
					} while (lineIndex + height < _lineCount && _winTapes[lineIndex + height][reelIndex] == symbol.Index);
					var heightDifference = symbol.Height - height;
					// Run at least as tall as the symbol: the top-left cell gets the complex id
					// and rows past the symbol's height are restored to the plain id so a later
					// line can start a new symbol, e.g. height 2 and a run of 3 restores the third
					// row.
					if (heightDifference <= 0)
					{
						_winTapes[lineIndex][reelIndex] = symbol.GetComplexIndex();
						MapCache(reelIndex, lineIndex, symbol);
						for (var dy = heightDifference; dy < 0; ++dy)
						{
							for (var dx = reelIndex; dx < reelIndex + width; ++dx)
							{
								 _winTapes[lineIndex + height + dy][dx] = symbol.Index;
							}
						}
					}
					else if (lineIndex == 0)
					{
						// Correct top
						nonCorrectableBonusLineCount = Math.Max(nonCorrectableBonusLineCount, heightDifference);
						Fill(_topCorrectionTapes, 0, reelIndex, heightDifference, symbol.Width, NonDrawableIconId);
						_topCorrectionTapes[heightDifference - 1][reelIndex] = symbol.GetComplexIndex();
						for (var dx = reelIndex; dx < reelIndex + width; ++dx)
						{
							for (var dy = 0; dy < heightDifference; ++dy)
							{
								var correctionId = _enumerationCache[dx] + (uint)(dy + 1) + (uint)_lineCount;
								_mappedTopCorrectionIndex[dx][dy] = correctionId;
							}
						}
						MapCache(reelIndex, -heightDifference, symbol);
					}
					else
					{
						// Cut below the run: the complex id stays top-left, and the covered ids
						// counted down from the cached index are marked non-drawable in the
						// placement system.
						nonCorrectableWinLineCount = Math.Max(nonCorrectableWinLineCount, heightDifference);
						_winTapes[lineIndex][reelIndex] = symbol.GetComplexIndex();
						for (var dx = reelIndex; dx < reelIndex + width; ++dx)
						{
							for (var dy = 0; dy < heightDifference; ++dy)
							{
								var correctionId = _enumerationCache[dx] - (uint)dy;
								_mappedBottomCorrectionIndex[dx][dy] = correctionId;
								SymbolPlacementSystem.SetDrawableId(NonDrawableIconId, dx, correctionId);
							}
						}
						MapCache(reelIndex, lineIndex, symbol);
					}
				}
			}

			// Correct top
			for (var dy = 0; dy < _lineCount; ++dy)
			{
				var hasCorrection = false;
				for (var dx = startReelIndex; dx <= finishReelIndex; ++dx)
				{
					var correctionId = _enumerationCache[dx] + (uint)(dy + 1) + (uint)_lineCount;
					if (_mappedTopCorrectionIndex[dx][dy] == correctionId)
					{
						continue;
					}
					var originalReelIndex = (int)(correctionId%_spinedReels.Length);
					var symbolId = _originalReels[originalReelIndex][dx];
					if (!_symbols.ContainsKey(symbolId))
					{
						continue;
					}
					_topCorrectionTapes[dy][dx] = GetCorrectionDrawableId(dx, correctionId);
					_mappedTopCorrectionIndex[dx][dy] = correctionId;
					hasCorrection = true;
				}
				if (dy >= nonCorrectableBonusLineCount && !hasCorrection)
				{
					break;
				}
			}

			// Correct bottom
			for (var dy = 0; dy < _lineCount; ++dy)
			{
				var hasCorrection = false;
				for (var dx = startReelIndex; dx <= finishReelIndex; ++dx)
				{
					var correctionId = _enumerationCache[dx] - (uint)dy;
					if (_mappedBottomCorrectionIndex[dx][dy] == correctionId)
					{
						continue;
					}
					var originalReelIndex = (int)(correctionId%_spinedReels.Length);
					var symbolId = _originalReels[originalReelIndex][dx];
					if (!_symbols.ContainsKey(symbolId))
					{
						continue;
					}
					var drawableId = GetCorrectionDrawableId(dx, correctionId);
					SymbolPlacementSystem.SetDrawableId(drawableId, dx, correctionId);
					hasCorrection = true;
				}
				if (dy >= nonCorrectableWinLineCount && !hasCorrection)
				{
					break;
				}
			}
		}

		private int GetCorrectionDrawableId(int reelIndex, uint enumerationIndex)
		{
			// Correction rows wrap like spun rows.
			var index = (int)(enumerationIndex % _correctionReels.Length);
			return _correctionReels[index][reelIndex];
		}

		private void MapCache(int reelIndex, int lineIndex, Symbol symbol)
		{
			for (var dx = 0; dx < symbol.Width; ++dx)
			{
				for (var dy = 0; dy < symbol.Height; ++dy)
				{
					EntityCacheMappingSystem.Map(reelIndex, lineIndex, reelIndex + dx, lineIndex + dy);
				}
			}
		}

		/// <summary>
		/// For each group, scans lines then reels; the first symbol whose whole footprint holds its
		/// id is collapsed, the footprint set non-drawable and its bottom-left cell given the
		/// complex id, unlike win tapes, which anchor top-left.
		/// </summary>
		private void MapFullSymbols(int[][] reels)
		{
			for (var symbolReelIndex = 0; symbolReelIndex < _symbolReelsCount; symbolReelIndex++)
			{
				var startReelIndex = _firstSymbolReel[symbolReelIndex];
				var finishReelIndex = _lastSymbolReel[symbolReelIndex];
				for (var lineIndex = 0; lineIndex < reels.Length; ++lineIndex)
				{
					for (var reelIndex = startReelIndex; reelIndex <= finishReelIndex; ++reelIndex)
					{
						Symbol[] symbols;
						_symbols.TryGetValue(reels[lineIndex][reelIndex], out symbols);
						if (symbols == null)
						{
							continue;
						}
						foreach (var symbol in symbols)
						{
							if (!Applicable(symbol, symbolReelIndex, reels, lineIndex, reelIndex))
							{
								continue;
							}
							Fill(reels, lineIndex, reelIndex, symbol.Height, symbol.Width, NonDrawableIconId);
							reels[lineIndex + symbol.Height - 1][reelIndex] = symbol.GetComplexIndex();
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Rejects a footprint that passes the group's last reel or the grid's last row, or has any
		/// cell with another id; e.g. width 2 at reel 3 fits when the last reel is 4.
		/// </summary>
		private bool Applicable(Symbol symbol, int symbolReels, int[][] reels, int lineIndex, int reelIndex)
		{
			var right = reelIndex + symbol.Width - 1;
			if (right > _lastSymbolReel[symbolReels])
			{
				return false;
			}
			var bottom = lineIndex + symbol.Height - 1;
			if (bottom >= reels.Length)
			{
				return false;
			}
			for (var y = lineIndex; y <= bottom; ++y)
			{
				for (var x = reelIndex; x <= right; ++x)
				{
					if (reels[y][x] != symbol.Index)
					{
						return false;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Sets every cell of the height by width rectangle whose top-left is (lineIndex,
		/// reelIndex), with no bounds checks.
		/// </summary>
		private void Fill(int[][] reels, int lineIndex, int reelIndex, int height, int width, int value)
		{
			var y = lineIndex + height;
			var x = reelIndex + width;
			for (var i = lineIndex; i < y; ++i)
			{
				for (int j = reelIndex; j < x; ++j)
				{
					reels[i][j] = value;
				}
			}
		}

		/// <summary>
		/// Deep copy, so later rewrites never touch the caller's lists; null passes through as
		/// null.
		/// </summary>
		private static int[][] ToArray(List<List<int>> list)
		{
			if (list == null)
			{
				return null;
			}

			var ret = new int[list.Count][];
			for (var i = 0; i < list.Count; ++i)
			{
				ret[i] = new int[list[i].Count];
				for (var j = 0; j < list[i].Count; ++j)
				{
					ret[i][j] = list[i][j];
				}
			}
			return ret;
		}

		private static T[][] CreateArray<T>(int reelCount, int lineCount, T defaultValue)
		{
			var winTapes = new T[reelCount][];
			for (var i = 0; i < reelCount; ++i)
			{
				winTapes[i] = new T[lineCount];
				for (var j = 0; j < lineCount; ++j)
				{
					winTapes[i][j] = defaultValue;
				}
			}
			return winTapes;
		}
	}
}
