namespace Evtero.Content
{
	/// <summary>
	/// The base of the descriptions of scene objects that stand in a place of the scene: sprites,
	/// texts, masks, particles.
	/// </summary>
	public class PlaceHolderDescription : SceneObjectDescription
	{
	}
}
