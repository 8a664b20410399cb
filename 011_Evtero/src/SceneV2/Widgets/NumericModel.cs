using Evtero.Scene;

namespace Evtero.SceneV2.Widgets
{
	/// <summary>
	/// Represents a value within a range, such as the fill of a progress bar.
	/// </summary>
	public class NumericModel : IModel
	{
		public NumericModel()
		{
			Max = 1f;
		}

		public float Min { get; set; }

		public float Max { get; set; }

		public float Value { get; set; }

		/// <summary>
		/// How far Value is from Min to Max, held within 0 to 1; 0 for an empty range.
		/// </summary>
		public float Fraction
		{
			get { return Max > Min ? MathHelper.Clamp((Value - Min) / (Max - Min), 0f, 1f) : 0f; }
		}
	}
}
