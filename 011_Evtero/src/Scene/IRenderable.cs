namespace Evtero.Scene
{
	/// <summary>
	/// Represents objects that render into their own target in the game's render-target pass,
	/// before the frame is drawn.
	/// </summary>
	public interface IRenderable
	{
		void Render(GameTime time);
	}
}
