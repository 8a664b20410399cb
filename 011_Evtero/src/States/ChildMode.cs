namespace Evtero.States
{
	/// <summary>
	/// Represents services for child state tracking.
	/// </summary>
	public enum ChildMode
	{
		/// <summary>
		/// Exclusive child mode: no siblings are active at the same time.
		/// </summary>
		Exclusive,
		/// <summary>
		/// Parallel child mode: multiple siblings can be active at the same time.
		/// This mode is suitable for implementing event tracking and other similar services.
		/// </summary>
		Parallel
	}
}
