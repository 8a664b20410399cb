using System.Collections.Generic;

namespace ReelsEngine
{
	/// <summary>
	/// Supplies icons per reel by enumeration index from initial or spun reel contents, and records
	/// win tapes and win indices, plain or mapped from an enumeration id.
	/// </summary>
	public interface IIconEnumerator
	{
		void SetInitialReels(List<List<int>> initialReels);
		void SetSpinedReels(List<List<int>> spinedReels);
		int GetNext(int reelIndex, uint entityEnumerationIndex);
		int GetInitial(int reelIndex, uint entityEnumerationIndex);
		void SetWinTapes(int reel, IEnumerable<int> tapes);
		void SetWinIndex(int reel, int line, int winIndex);
		void SetMappedWinIndex(int reel, int line, uint enumerationId);
	}
}
