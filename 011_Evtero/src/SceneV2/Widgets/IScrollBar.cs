namespace Evtero.SceneV2.Widgets
{
	/// <summary>
	/// Represents a scroll bar widget.
	/// </summary>
	public interface IScrollBar
	{
		/// <summary>
		/// Shows this scroll bar.
		/// </summary>
		void Show();

		/// <summary>
		/// Updates the scroll bar with the specified viewport and content sizes.
		/// </summary>
		/// <param name="viewPortSize">Viewport (the physical size of the visible part of the widget).</param>
		/// <param name="contentSize">Size of the whole content.</param>
		void UpdateSize(Size viewPortSize, Size contentSize);

		/// <summary>
		/// Moves the scroll bar indicator to the specifies content position.
		/// </summary>
		/// <param name="contentPosition">Position of the content.</param>
		void UpdatePosition(Vector2D contentPosition);

		/// <summary>
		/// Hides the scroll bar.
		/// </summary>
		void Hide();
	}
}
