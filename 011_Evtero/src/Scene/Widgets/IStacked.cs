namespace Evtero.Scene.Widgets
{
	/// <summary>
	/// Represents stacked layout sets that can be accessed only by this mean.
	/// </summary>
	public interface IStacked
	{
		/// <summary>
		/// Gets the stacked layout associated with this object.
		/// </summary>
		StackedLayout Layout { get; }
	}
}
