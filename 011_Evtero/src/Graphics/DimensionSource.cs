/*
 * Picks where a dimension comes from, and whether scaling may shrink it, grow it or both.
 */
namespace Evtero.Graphics
{
	public enum DimensionSource
	{
		Frame,
		Size,
		ProportionalSize		
	}
	
	public enum DimensionSourceScale
	{
		Both,
		DownOnly,
		UpOnly,
	}
}
