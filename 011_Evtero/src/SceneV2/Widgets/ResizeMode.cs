namespace Evtero.SceneV2.Widgets
{
	/// <summary>
	/// Represents how a row or a column of a view takes its size.
	/// </summary>
	public enum ResizeMode
	{
		/// <summary>
		/// Keeps the size it is given.
		/// </summary>
		Fixed,
		/// <summary>
		/// Fits the largest item it holds.
		/// </summary>
		Content,
		/// <summary>
		/// A row that starts at the size it is given and takes the height of the item it holds.
		/// </summary>
		FlexHeight
	}
}
