/*
 * Mutable holder for three Vector2D values: position, velocity and offset.
 */
using Evtero;

namespace ReelsEngine.Components
{
	public class BrakingCalculationInfo
	{
		public Vector2D Position { get; set; }
		public Vector2D Velocity { get; set; }
		public Vector2D Offset {get; set; }
	}
}
