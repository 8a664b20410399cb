namespace Evtero.Scene.Resource
{
	/// <summary>
	/// Represents animation value transformation type.
	/// </summary>
	public enum TransformationType
	{
		/// <summary>
		/// Relative value transformation.
		/// </summary>
		Relative,
		/// <summary>
		/// Absolute value transformation.
		/// </summary>
		Absolute
	}
}
