namespace Evtero.Scene.Resource
{
	/// <summary>
	/// Represents an animation resource of the first scene format, which an
	/// <see cref="IActionBuilder"/> turns into an action.
	/// </summary>
	public class Animation
	{
	}
}
