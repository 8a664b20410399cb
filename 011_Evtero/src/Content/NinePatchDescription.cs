/*
 * Sprite description type that adds no fields of its own.
 */
namespace Evtero.Content
{
	public class NinePatchDescription : SpriteSceneObjectDescription
	{
		public NinePatchDescription()
		{
		}
	}
}
