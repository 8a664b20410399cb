namespace Evtero.SceneV2.Resource
{
	/// <summary>
	/// Represents a value setting operation.
	/// </summary>
	public enum Operation
	{
		/// <summary>
		/// Sets an absolute value.
		/// </summary>
		Set,
		/// <summary>
		/// Increments the current value.
		/// </summary>
		Add,
		/// <summary>
		/// Scales the current value.
		/// </summary>
		Mult
	}
}
