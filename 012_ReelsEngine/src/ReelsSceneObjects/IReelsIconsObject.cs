using System.Collections.Generic;

namespace ReelsEngine.ReelsSceneObjects
{
	/// <summary>
	/// Holds the icons to draw and a comparer that sets their draw order.
	/// </summary>
	public interface IReelsIconsObject
	{
		List<IconsInfo> DrawableIcons { get; set;}
		IComparer<IconsInfo> IconDrawOrderComparer { get; set;}
	}
}
