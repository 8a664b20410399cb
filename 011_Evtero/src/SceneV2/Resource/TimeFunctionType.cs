namespace Evtero.SceneV2.Resource
{
	/// <summary>
	/// Represents a time function representing an easing function.
	/// </summary>
	public enum TimeFunctionType
	{
		/// <summary>
		/// Linear easing function.
		/// </summary>
		Linear,
		/// <summary>
		/// Cubic Bezier easing function.
		/// </summary>
		CubicBezier,
		/// <summary>
		/// Quadratic easing function with variable quad-in part length.
		/// </summary>
		QuadIn,
		/// <summary>
		/// Quadratic easing function with variable quad-out part length.
		/// </summary>
		QuadOut,
		/// <summary>
		/// Quadratic easing function with variable quad-in part length, using parametric equations
		/// instead of Bezier functions.
		/// </summary>
		ParametricQuadIn,
		/// <summary>
		/// Quadratic easing function with variable quad-out part length, using parametric equations
		/// instead of Bezier functions.
		/// </summary>
		ParametricQuadOut
	}
}
