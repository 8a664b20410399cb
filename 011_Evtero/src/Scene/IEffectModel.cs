using Evtero.Graphics;

namespace Evtero.Scene
{
	/// <summary>
	/// Represents effect models.
	/// </summary>
	/// <remarks>
	/// Effect models are used to set an effect parameters from their own
	/// source, such as animation actions.
	/// </remarks>
	public interface IEffectModel : IModel
	{
		/// <summary>
		/// Applies this model parameters to the specified effect.
		/// </summary>
		/// <param name="effect">Effect to apply the model to.</param>
		void ApplyParams(Effect effect);
	}
}
