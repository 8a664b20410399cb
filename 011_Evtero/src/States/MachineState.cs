namespace Evtero.States
{
	/// <summary>
	/// Represents state machine state.
	/// </summary>
	public enum MachineState
	{
		/// <summary>
		/// The state machine is not running.
		/// </summary>
		NotRunning,
		/// <summary>
		/// The state machine is running.
		/// </summary>
		Running
	}
}
