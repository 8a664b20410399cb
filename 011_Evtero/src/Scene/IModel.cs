namespace Evtero.Scene
{
	/// <summary>
	/// Represents models: parameters of a scene object that its children inherit and combine
	/// with their own.
	/// </summary>
	public interface IModel
	{
	}
}
