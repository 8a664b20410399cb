/*
 * Slot and symbol geometry, offset, frame rate and counts, plus per-reel start and stop easing
 * functions that each take three floats and return one.
 */
using System;
using Evtero;

namespace ReelsEngine
{
	public interface IReelsConfig
	{
		Vector2D SlotSize { get; }
		Vector2D SymbolSize { get; }
		Vector2D Offset { get; }
		float FPS { get; }
		int ReelCount { get; }
		int LineCount { get; }
		Func<float,float,float,float> GetStartEasing (int reelIndex);
		Func<float,float,float,float> GetStopEasing (int reelIndex);
	}
}
