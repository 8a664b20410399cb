using System.Collections.Generic;

namespace ReelsEngine.ReelsSceneObjects
{
	/// <summary>
	/// Holds the coloring lines to be drawn.
	/// </summary>
	public interface IReelsLinesObject
	{
		List<ReelsEngine.Lines.ColoringLine> DrawableLines { get; set; }
	}
}
