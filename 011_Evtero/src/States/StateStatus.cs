namespace Evtero.States
{
	/// <summary>
	/// Represents the state status.
	/// </summary>
	public enum StateStatus
	{
		/// <summary>
		/// The state has been exited.
		/// </summary>
		Exited,
		/// <summary>
		/// The state is beeing entered.
		/// </summary>
		Entering,
		/// <summary>
		/// The state has been entered.
		/// </summary>
		Entered
	}
}
