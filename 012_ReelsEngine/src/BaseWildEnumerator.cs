/*
 * Computes icon positions for wilds of a fixed size; icon indices pass through unchanged.
 */
using System.Collections.Generic;
using Evtero;

namespace ReelsEngine
{
	public class BaseWildEnumerator : IWildEnumerator
	{
		public int WildSize {
			get;
			set;
		}

		public BaseWildEnumerator(int wildSize) {
			WildSize = wildSize;
		}
			
		public virtual int GetIconPosition(int lineIndex, int wildCount) {
			int iconPosition = WildSize - wildCount;

			if (lineIndex == 0) {
				return lineIndex - iconPosition;
			}

			return lineIndex;
		}

		public virtual int GetIconIndex(int icon, int reelIndex, List<List<int>> viewReels) {
			return icon;
		}

	}

}
