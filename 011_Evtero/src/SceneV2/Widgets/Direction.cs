namespace Evtero.SceneV2.Widgets
{
	/// <summary>
	/// Represents layout directions.
	/// </summary>
	public enum Direction
	{
		/// <summary>
		/// Left-to-right and right-to-left layout direction.
		/// </summary>
		Horizontal,
		/// <summary>
		/// Top-to-bottom and bottom-to-top layout direction.
		/// </summary>
		Vertical
	}
}
