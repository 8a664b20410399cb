namespace Evtero.SceneV2.Resource
{
	/// <summary>
	/// Represents interpolation methods.
	/// </summary>
	public enum InterpolationMethod
	{
		/// <summary>
		/// Linear interpolation.
		/// </summary>
		Linear,
		/// <summary>
		/// Cubic interpolation using derivative as the interpolation parameter.
		/// </summary>
		Cubic,
		/// <summary>
		/// Bezier parametric curve interpolation.
		/// </summary>
		Bezier,
		/// <summary>
		/// No interpolation.
		/// </summary>
		None
	}
}
