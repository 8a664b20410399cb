/*
 * Supplies icon ids by reel and enumeration index. GetInitial reads a fixed start grid, and
 * GetNext reads the spun grid, overriding specific enumeration ids with forced win icons. Both
 * grids are lists of rows, each row holding one id per reel. Win data is kept per reel and line in
 * two parallel jagged arrays, filled by SetWinIndex and SetMappedWinIndex. SetSpinedReels must be
 * called before GetNext, and SetInitialReels before GetInitial.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ReelsEngine
{
	public class DefaultIconEnumerator : IIconEnumerator
	{
		/// <summary>
		/// Allocates only the outer per-reel arrays. Each reel's inner arrays stay null until a
		/// setter fills them.
		/// </summary>
		public DefaultIconEnumerator(int reelCount, int lineCount)
		{
			this.reelCount = reelCount;
			this.lineCount = lineCount;

			winTapes = new int[reelCount][];
			mappedWinIndex = new uint[reelCount][];
		}

		private List<List<int>> initialReels = null;
        private List<List<int>> spinedReels = null;

		/// <summary>
		/// winTapes[reel][line] holds the icon to show, and mappedWinIndex[reel][line] holds the
		/// enumeration id at which that icon appears.
		/// </summary>
		protected int[][] winTapes;
		protected uint[][] mappedWinIndex;
		protected int reelCount, lineCount;

		#region IIconEnumerator Members

		public virtual void SetInitialReels(List<List<int>> initialReels)
		{
			this.initialReels = initialReels;
		}

        public void SetSpinedReels(List<List<int>> spinedReels)
        {
            this.spinedReels = spinedReels;
        }

        public int GetNext(int reelIndex, uint enumerationIndex)
		{
            // With no spun rows, every call returns 0.
            if (spinedReels.Count > 0)
            {
                int index = -1;
                if (mappedWinIndex[reelIndex] != null)
                    index = Array.FindIndex(mappedWinIndex[reelIndex], (arg) => { return arg == enumerationIndex; });

                if (index != -1)
                    return winTapes[reelIndex][index];

                // Otherwise the index wraps over the rows: with 5 rows, enumeration index 12 reads
                // row 2.
                index = (int)(enumerationIndex % spinedReels.Count);

                // A row with fewer entries than the reel index requires yields 0.
                if (reelIndex < spinedReels[index].Count)
                    return spinedReels[index][reelIndex];
            }

            return 0;
		}

	    public int GetInitial(int reelIndex, uint enumerationIndex)
	    {
	    	// There is no wrapping here: an index past the last row, such as 4 with 3 rows,
	    	// returns 0.
	    	int index = (int)enumerationIndex;
	    	if(index < initialReels.Count && reelIndex < initialReels[index].Count)
				return initialReels[index][reelIndex];
	    	
	    	return 0;
	    }
		#endregion

        public IEnumerable<IEnumerable<int>> WinTapes
        {
        	get
        	{
        		// Returns the backing jagged array itself, typed as nested sequences.
        		return winTapes;
        	}
        	set
        	{
        		// Tapes are assigned to reels in enumeration order, the first tape going to reel
        		// 0, through the virtual SetWinTapes.
        		int tapeIndex = 0;
				foreach(var tape in value)
					SetWinTapes(tapeIndex++, tape);
			}
        }

		public virtual void SetWinTapes(int reel, IEnumerable<int> tapes)
		{
			// ToArray makes a new array, so later changes to the source sequence do not reach the
			// stored tape.
			winTapes[reel] = tapes.ToArray();
		}

		public void SetWinIndex(int reel, int line, int winIndex)
		{
			// Creates the reel's tape on first use, with lineCount zero-filled entries, before
			// writing the one line.
			if (winTapes[reel] == null)
				winTapes[reel] = new int[lineCount];

			winTapes[reel][line] = winIndex;
		}

		public void SetMappedWinIndex(int reel, int line, uint enumerationId)
		{
			// Unset lines are filled with uint.MaxValue so that they do not match ordinary
			// enumeration ids in GetNext.
			if (mappedWinIndex[reel] == null)
				mappedWinIndex[reel] = Enumerable.Repeat(uint.MaxValue, lineCount).ToArray();
			
			mappedWinIndex[reel][line] = enumerationId;
		}
	}
}
