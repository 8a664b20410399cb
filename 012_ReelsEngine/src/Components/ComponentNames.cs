/*
 * Static FastString keys, one per component name, each built once from a string literal so that
 * every caller reads the same shared field.
 */
using Evtero;

namespace ReelsEngine.Components
{
	public class ComponentNames
	{
		/// <summary>
		/// This constructor adds nothing, because all the useful members are static.
		/// </summary>
		public ComponentNames()
		{
		}

		/// <summary>
		/// The value of each field repeats the field's own name, with one exception noted below.
		/// </summary>
		public static readonly FastString Velocity = "Velocity";
		public static readonly FastString Position = "Position";
		public static readonly FastString ReelIndex = "ReelIndex";
		public static readonly FastString LineIndex = "LineIndex";
		public static readonly FastString DrawableIndex = "DrawableIndex";
		public static readonly FastString FinalPosition = "FinalPosition";
		public static readonly FastString PositionInReel = "PositionInReel";
		public static readonly FastString RelocatedFlag = "RelocatedFlag";
		public static readonly FastString AccelerationInterpolate = "AccelerationInterpolate";
		public static readonly FastString BrakingInterpolate = "BrakingInterpolate";
		public static readonly FastString BrakingCalculationInfo = "BrakingCalculationInfo";
		public static readonly FastString BeforeStarting = "BeforeStarting";
		public static readonly FastString AfterBraking = "AfterBraking";
		public static readonly FastString ProcessAnimation = "ProcessAnimation";
		public static readonly FastString DrawAnimation = "DrawAnimation";
		public static readonly FastString EnumerationIndex = "EnumerationIndex";
		/// <summary>
		/// The field name differs from its value: the key string is CalculationReady, without Flag,
		/// so lookups must use this field and not a literal matching the field name.
		/// </summary>
		public static readonly FastString CalculationReadyFlag = "CalculationReady";
		public static readonly FastString Visible = "Visible";
		public static readonly FastString FinalEnumerationIndex = "FinalEnumerationIndex";
		public static readonly FastString MaxVelocity = "MaxVelocity";
		public static readonly FastString Cached = "Cached";
	}
}
