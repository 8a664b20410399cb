/*
 * Declares a source that produces one polyline sheet.
 */
using Evtero.Graphics;

namespace Evtero.Content
{
	public interface IPolylineSheetProvider 
	{
		PolylineSheet GetPolylineSheet();
	}
}
