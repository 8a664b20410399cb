/*
 * Three families of drawable lines: paylines, symbol-bound lines and reel-bound lines. Each is
 * available as a coloring line and as polyline data, with a count, and reel-bound lines also take
 * an icon.
 */
using Evtero.Graphics;

namespace ReelsEngine.Lines
{
	public interface ILineModel
	{
		ColoringLine GetLine(int index);
		PolylineData GetLineData(int index);
		int LineCount { get; }

		ColoringLine GetSymbolBoundLine(int index);
		PolylineData GetSymbolBoundLineData(int index);
		int SymbolBoundLineCount { get; }

		ColoringLine GetReelBoundLine(int index, int icon);
		PolylineData GetReelBoundLineData(int reelIndex, int icon);
		int ReelBoundLineCount { get; }
	}
}
