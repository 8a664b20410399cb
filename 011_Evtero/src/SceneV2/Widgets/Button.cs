using Evtero.Content;

namespace Evtero.SceneV2.Widgets
{
	/// <summary>
	/// Represents push buttons; their look comes from their children and state machine.
	/// </summary>
	public class Button : AbstractButton
	{
		static readonly PropertyMap propertyMap = CreatePropertyMap<Button>();

		public Button()
		{
		}

		public Button(Game game, IContentManager contentManager)
			: base(game, contentManager)
		{
		}

		protected override PropertyMap GetPropertyMap()
		{
			return propertyMap;
		}
	}
}
