/*
 * Drives a progress bar by stretching a scene model horizontally and blending its colour from the
 * model's starting colour toward red as progress grows.
 */
using Evtero;
using Evtero.Scene;

namespace BrivaRix.Common.Screens.Contests
{
	public class ContestProgress
	{
		private readonly SceneObjectModel _model;
		private readonly Color _initialColor;
		private static readonly Color ProgressRedColor = new Color(255, 61, 26, 255);

		public ContestProgress(SceneObjectModel model)
		{
			_model = model;
			_initialColor = model.Color;
		}

		/// <summary>
		/// With progress 0.5, the X scale becomes 0.5 and the colour sits halfway between the
		/// initial colour and ProgressRedColor.
		/// </summary>
		public void Update(double progress)
		{
			_model.Scale = new Vector2D((float)progress, _model.Scale.Y);
			_model.Color = Color.LinearInterpolation(_initialColor, ProgressRedColor, (float)progress);
		}
	}
}
