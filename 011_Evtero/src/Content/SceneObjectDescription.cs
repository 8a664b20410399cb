namespace Evtero.Content
{
	/// <summary>
	/// The base of the descriptions of scene objects and of what they are drawn with.
	/// </summary>
	public class SceneObjectDescription
	{
	}
}
