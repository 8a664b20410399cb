namespace Evtero.MVC
{
	/// <summary>
	/// Represents a visual item made by a data view binding for an index, as a view shows it.
	/// </summary>
	public class ScrollItemContext
	{
		public ScrollItemContext(IScrollItem item)
		{
			Item = item;
		}

		public IScrollItem Item { get; private set; }

		/// <summary>
		/// The index the item shows now.
		/// </summary>
		public Index Index { get; set; }
	}
}
