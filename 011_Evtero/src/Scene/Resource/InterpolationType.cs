namespace Evtero.Scene.Resource
{
	/// <summary>
	/// Represents interpolation types.
	/// </summary>
	public enum InterpolationType
	{
		/// <summary>
		/// No interpolation.
		/// </summary>
		None,
		/// <summary>
		/// Linear interpolation.
		/// </summary>
		Linear,
		/// <summary>
		/// Cubic interpolation.
		/// </summary>
		Cubic,
		/// <summary>
		/// Bezier interpolation.
		/// </summary>
		Bezier
	}
}
