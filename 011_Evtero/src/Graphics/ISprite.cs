/*
 * Sprite that shows one frame of a frame sheet and is drawn through a supplied sprite batch,
 * either by angle and scale or by a matrix.
 */
namespace Evtero.Graphics
{
	public interface ISprite
	{
        SpriteFrameSheet SpriteFrameSheet { get; set; }
        int Frame { get; set; }
        
        bool Draw(Vector2D position, Vector2D origin, float angle, Vector2D scale,
            Color color, Size size, ISpriteBatchDrawer spriteBatch);
        bool Draw(Vector2D position, Vector2D origin, Matrix2D transform,
            Color color, Size size, ISpriteBatchDrawer spriteBatch);
    }
}
