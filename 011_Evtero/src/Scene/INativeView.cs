using System;

namespace Evtero.Scene
{
	/// <summary>
	/// Represents native platform (that is, OpenGL-driven) view, which represents a control or
	/// any other native UI element.
	/// </summary>
	public interface INativeView : IDisposable
	{
		/// <summary>
		/// Initializes this view.
		/// </summary>
		/// <remarks>
		/// This method is executed in the main thread context.
		/// </remarks>
		void Initialize();

		/// <summary>
		/// Deinitializes this view.
		/// </summary>
		/// <remarks>
		/// This methos is executed in the main thread context.
		/// </remarks>
		void Deinitialize();

		/// <summary>
		/// Sets rectangle for this view.
		/// </summary>
		/// <param name="rectangle">View rectangle (bounding box) in device coordinates.</param>
		void SetRectangle(RectangleF rectangle);
	}
}
