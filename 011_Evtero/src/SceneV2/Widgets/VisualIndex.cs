using Evtero.MVC;

namespace Evtero.SceneV2.Widgets
{
	/// <summary>
	/// Represents an item's index and where a view shows it, in the view's content space.
	/// </summary>
	public struct VisualIndex
	{
		public Index Index;

		public RectangleF VisualRect;

		public VisualIndex(Index index, RectangleF visualRect)
		{
			Index = index;
			VisualRect = visualRect;
		}
	}
}
