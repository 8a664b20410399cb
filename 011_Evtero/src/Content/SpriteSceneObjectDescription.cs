/*
 * Placeholder description naming a sprite and an integer frame, which starts at 0.
 */
namespace Evtero.Content
{
	public class SpriteSceneObjectDescription : PlaceHolderDescription
	{
		[JSON.JSONValue(Name="sprite")]
		public string SpriteName;

		[JSON.JSONValue(Name="frame")]
		public int Frame;

		public SpriteSceneObjectDescription()
		{
		}
	}
}
