namespace Evtero.Scene.Resource
{
	/// <summary>
	/// A scene in the first scene format, which the engine no longer reads: the JSON providers
	/// give none, and scenes are read as <see cref="Evtero.SceneV2.Resource.SceneResource"/>.
	/// </summary>
	public class SceneResource
	{
	}
}
