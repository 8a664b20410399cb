/*
 * Picks the blur pass direction: vertical is 0 and horizontal is 1.
 */
namespace Evtero.Graphics
{
	public enum BlurMode
	{
		Vertical = 0, Horizontal = 1
	}
}
