namespace Evtero.Scene
{
	/// <summary>
	/// Represents modes of the scene component lifetime management.
	/// </summary>
	public enum ComponentLifeMode
	{
		/// <summary>
		/// Automatic lifetime management, the <see cref="SceneManager"/> is responsible for
		/// tracking scene component life time, as compared to the manual scene objects that
		/// should be processed by an introducer.
		/// </summary>
		Auto,
		/// <summary>
		/// Manual lifetime management, which is responsibility of the code that instantiated
		/// the respective scene component.
		/// </summary>
		Manual,
		/// <summary>
		/// Automatic lifetime management whose sound also pauses while its object is not
		/// updated, as a monitor of the frame pulse sees.
		/// </summary>
		Monitor
	}
}
