namespace Evtero.Graphics
{
    /// <summary>
    /// A character of a glyph map: its code, for kerning, and its frame in the map's texture.
    /// </summary>
    public class Glyph
    {
        internal readonly int _id;
        internal readonly SpriteFrame _frame;

        public Glyph(int id, SpriteFrame frame)
        {
            _id = id;
            _frame = frame;
        }
    }
}
