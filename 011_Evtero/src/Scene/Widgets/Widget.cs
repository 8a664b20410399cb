using Evtero.Content;

namespace Evtero.Scene.Widgets
{
	/// <summary>
	/// Represents widgets: scene objects whose look a style factory decides.
	/// </summary>
	public class Widget : SceneObject
	{
		public Widget()
		{
		}

		public Widget(Game game, IContentManager contentManager)
			: base(game, contentManager)
		{
		}
	}
}
