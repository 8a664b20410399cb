using Evtero.Graphics;


namespace Evtero.Graphics
{
    /// <summary>
    /// Queues textured quads and meshes for batched drawing; each Draw returns whether the item was
    /// drawn.
    /// </summary>
    public interface ISpriteBatchDrawer
    {
		RenderSupport RenderSupport { get; }
        
        // Stretch to fill specific rectangle with texture content
        bool Draw(Texture2D texture, RectangleF destRect);
        // Stretch to fill specific rectangle with texture content multiplied by color
        bool Draw(Texture2D texture, RectangleF destRect, Color color);
        // Stretch to fill specific rectangle with fixed rectangle content from texture
        // multiplied by color
        bool Draw(Texture2D texture, RectangleF destRect, Rectangle srcRect,
            Color color);
        /// <summary>
        /// The rectangle is placed about origin and then transformed by the matrix.
        /// </summary>
        bool Draw(Texture2D texture, RectangleF destRect, Rectangle srcRect, Vector2D origin,
            Matrix2D transform, Color color);
        
        // Draw whole content of texture starting from dest with size of texture
        bool Draw(Texture2D texture, Vector2D dest);
        // Draw whole content of texture starting from dest with size of texture,
        // multiplied by color
        bool Draw(Texture2D texture, Vector2D dest, Color color);
        // Draw content from texture with size srcRect
        bool Draw(Texture2D texture, Vector2D dest, Rectangle srcRect, Color color);
        bool Draw(Texture2D texture, Vector2D dest, Rectangle srcRect, Vector2D origin,
            Matrix2D transform, Color color);

        /// <summary>
        /// Draws the source rectangle warped by a grid of points.
        /// </summary>
        bool Draw(Texture2D texture, Vector2D dest, Vector2D[,] grid, Rectangle srcRect,
            Color color);
        bool Draw(Texture2D texture, Vector2D dest, Vector2D[,] grid, Rectangle srcRect,
            Vector2D origin, Matrix2D transform, Color color);
                                
        /// <summary>
        /// Only the first verticesCount vertices are used.
        /// </summary>
        bool Draw(Texture2D texture, Vector2D dest, VertexPosition2DColorTexture[] vertices,
            int verticesCount, Vector2D origin, Matrix2D transform, Color color);
        
        /// <summary>
        /// MAY BE WRITE slowpath ALLOCATIONS
        /// </summary>
        /// <returns><c>true</c> if  was drawn; otherwise, <c>false</c>.</returns>
        /// <param name="texture">Texture.</param>
        /// <param name="vertices">Vertices array.</param>
        /// <param name="verticesCount">Vertices count.</param>
        bool Draw<T>(Texture2D texture, T[] vertices, int verticesCount) where T : struct, IVertex;
    }
}
