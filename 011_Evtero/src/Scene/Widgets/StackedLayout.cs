using Evtero.Content;

namespace Evtero.Scene.Widgets
{
	/// <summary>
	/// Represents layouts that stack their children on one another.
	/// </summary>
	public class StackedLayout : SceneObject
	{
		public StackedLayout()
		{
		}

		public StackedLayout(Game game, IContentManager contentManager)
			: base(game, contentManager)
		{
		}
	}
}
