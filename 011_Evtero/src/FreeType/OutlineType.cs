/*
 * Selects how a glyph outline is drawn: none, normal, outside or inside.
 */
namespace Evtero.FreeType
{
    public enum OutlineType
    {
        None, Normal, Outside, Inside
    }
}
