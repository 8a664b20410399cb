namespace Evtero.Scene.Resource
{
	/// <summary>
	/// An animation in the first scene format, which the engine no longer reads: the JSON
	/// providers give none, and animations are read as
	/// <see cref="Evtero.SceneV2.Resource.ActionsResource"/>.
	/// </summary>
	public class Animation
	{
	}
}
