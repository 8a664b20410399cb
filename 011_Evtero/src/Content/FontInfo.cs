namespace Evtero.Content
{
	/// <summary>
	/// The info block of a BMFont XML file: how the font was rendered. Nothing of it is needed to
	/// draw the glyphs, so none of its attributes is read.
	/// </summary>
	public class FontInfo
	{
	}
}
