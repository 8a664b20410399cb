using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Evtero.Graphics
{
    /// <summary>
    /// Collects textured quads and meshes between Begin and End and draws them in as few device
    /// draws as it can: one for each run of items with the same texture and the same states.
    /// Positions are placed as position + transform * (point - origin), in the device's
    /// coordinate system. PushStates/PopStates change the effect and states for the items that
    /// follow; a null argument keeps the current one.
    /// </summary>
    public class SpriteBatchManager : ISpriteBatchDrawer
    {
        private struct States
        {
            public Effect Effect;
            public BlendState BlendState;
            public SamplerState SamplerState;
            public RasterizerState RasterizerState;
            public StencilState StencilState;
        }

        private readonly RenderSupport _renderSupport;
        private readonly Stack<States> _stack = new Stack<States>();
        private States _states;
        private VertexPosition2DColorTexture[] _vertices = new VertexPosition2DColorTexture[6 * 64];
        private int _count;
        private Texture2D _texture;

        public SpriteBatchManager(RenderSupport renderSupport)
        {
            _renderSupport = renderSupport;
        }

        public RenderSupport RenderSupport
        {
            get { return _renderSupport; }
        }

        /// <summary>
        /// Starts a batch with no effect, alpha blending, linear clamped sampling and no stencil.
        /// </summary>
        public void Begin()
        {
            _stack.Clear();
            _count = 0;
            _texture = null;
            _states = new States
            {
                BlendState = _renderSupport.BlendStatesManager.AlphaBlend,
                SamplerState = _renderSupport.SamplerStatesManager.GetResource(SamplerDescription.LinearClamp),
                StencilState = _renderSupport.StencilStatesManager.GetResource(StencilDescription.Disabled)
            };
        }

        /// <summary>
        /// Draws what is left.
        /// </summary>
        public void End()
        {
            Flush();
        }

        public void PushStates(Effect effect, BlendState blendState, SamplerState samplerState,
            RasterizerState rasterizerState, StencilState stencilState)
        {
            Flush();
            _stack.Push(_states);
            if (effect != null)
                _states.Effect = effect;
            if (blendState != null)
                _states.BlendState = blendState;
            if (samplerState != null)
                _states.SamplerState = samplerState;
            if (rasterizerState != null)
                _states.RasterizerState = rasterizerState;
            if (stencilState != null)
                _states.StencilState = stencilState;
        }

        public void PopStates()
        {
            Flush();
            _states = _stack.Pop();
        }

        public bool Draw(Texture2D texture, RectangleF destRect)
        {
            return Draw(texture, destRect, Color.White);
        }

        public bool Draw(Texture2D texture, RectangleF destRect, Color color)
        {
            return texture != null && Draw(texture, destRect, WholeTexture(texture), color);
        }

        public bool Draw(Texture2D texture, RectangleF destRect, Rectangle srcRect, Color color)
        {
            return Draw(texture, destRect, srcRect, Vector2D.Zero, Matrix2D.Identity, color);
        }

        /// <summary>
        /// The destination's X, Y is the position; its size is the size of the quad.
        /// </summary>
        public bool Draw(Texture2D texture, RectangleF destRect, Rectangle srcRect, Vector2D origin,
            Matrix2D transform, Color color)
        {
            return AddQuad(texture, new Vector2D(destRect.X, destRect.Y), origin, transform,
                destRect.Width, destRect.Height, srcRect, color);
        }

        public bool Draw(Texture2D texture, Vector2D dest)
        {
            return Draw(texture, dest, Color.White);
        }

        public bool Draw(Texture2D texture, Vector2D dest, Color color)
        {
            return texture != null && Draw(texture, dest, WholeTexture(texture), color);
        }

        public bool Draw(Texture2D texture, Vector2D dest, Rectangle srcRect, Color color)
        {
            return Draw(texture, dest, srcRect, Vector2D.Zero, Matrix2D.Identity, color);
        }

        public bool Draw(Texture2D texture, Vector2D dest, Rectangle srcRect, Vector2D origin,
            Matrix2D transform, Color color)
        {
            return AddQuad(texture, dest, origin, transform, srcRect.Width, srcRect.Height, srcRect, color);
        }

        public bool Draw(Texture2D texture, Vector2D dest, Vector2D[,] grid, Rectangle srcRect,
            Color color)
        {
            return Draw(texture, dest, grid, srcRect, Vector2D.Zero, Matrix2D.Identity, color);
        }

        /// <summary>
        /// grid[row, column] are the points of a mesh of at least 2 x 2 points, relative to dest;
        /// the source rectangle is spread evenly over it.
        /// </summary>
        public bool Draw(Texture2D texture, Vector2D dest, Vector2D[,] grid, Rectangle srcRect,
            Vector2D origin, Matrix2D transform, Color color)
        {
            int rows = grid.GetLength(0);
            int columns = grid.GetLength(1);
            if (texture == null || rows < 2 || columns < 2)
                return false;
            Prepare(texture, (rows - 1) * (columns - 1) * 6);
            for (int r = 0; r + 1 < rows; r++)
            {
                float v0 = (srcRect.Y + srcRect.Height * r / (float)(rows - 1)) / texture.Height;
                float v1 = (srcRect.Y + srcRect.Height * (r + 1) / (float)(rows - 1)) / texture.Height;
                for (int c = 0; c + 1 < columns; c++)
                {
                    float u0 = (srcRect.X + srcRect.Width * c / (float)(columns - 1)) / texture.Width;
                    float u1 = (srcRect.X + srcRect.Width * (c + 1) / (float)(columns - 1)) / texture.Width;
                    AddCell(Place(dest, origin, transform, grid[r, c]), Place(dest, origin, transform, grid[r, c + 1]),
                        Place(dest, origin, transform, grid[r + 1, c]), Place(dest, origin, transform, grid[r + 1, c + 1]),
                        u0, v0, u1, v1, color);
                }
            }
            return true;
        }

        /// <summary>
        /// The vertices are a triangle list: positions relative to dest, texture coordinates in
        /// 0..1, colors multiplied by color.
        /// </summary>
        public bool Draw(Texture2D texture, Vector2D dest, VertexPosition2DColorTexture[] vertices,
            int verticesCount, Vector2D origin, Matrix2D transform, Color color)
        {
            if (texture == null || verticesCount <= 0)
                return false;
            Prepare(texture, verticesCount);
            for (int i = 0; i < verticesCount; i++)
            {
                VertexPosition2DColorTexture vertex = vertices[i];
                vertex.Position = Place(dest, origin, transform, vertex.Position);
                vertex.Color = vertex.Color * color;
                _vertices[_count++] = vertex;
            }
            return true;
        }

        /// <summary>
        /// A triangle list of any vertex type, drawn at once as it is, with the current states.
        /// </summary>
        public bool Draw<T>(Texture2D texture, T[] vertices, int verticesCount) where T : struct, IVertex
        {
            if (texture == null || verticesCount <= 0)
                return false;
            Flush();
            GCHandle pin = GCHandle.Alloc(vertices, GCHandleType.Pinned);
            try
            {
                DrawBatch(texture, vertices[0].GetDescription(), pin.AddrOfPinnedObject(), verticesCount);
            }
            finally
            {
                pin.Free();
            }
            return true;
        }

        private static Rectangle WholeTexture(Texture2D texture)
        {
            return new Rectangle(0, 0, texture.Width, texture.Height);
        }

        private static Vector2D Place(Vector2D position, Vector2D origin, Matrix2D transform, Vector2D point)
        {
            return position + transform.Transform(point - origin);
        }

        private bool AddQuad(Texture2D texture, Vector2D position, Vector2D origin, Matrix2D transform,
            float width, float height, Rectangle srcRect, Color color)
        {
            if (texture == null)
                return false;
            Prepare(texture, 6);
            AddCell(Place(position, origin, transform, new Vector2D(0f, 0f)),
                Place(position, origin, transform, new Vector2D(width, 0f)),
                Place(position, origin, transform, new Vector2D(0f, height)),
                Place(position, origin, transform, new Vector2D(width, height)),
                srcRect.X / (float)texture.Width, srcRect.Y / (float)texture.Height,
                srcRect.Right / (float)texture.Width, srcRect.Bottom / (float)texture.Height, color);
            return true;
        }

        /// <summary>
        /// Two triangles; the top left corner takes texture coordinate (u0, v0).
        /// </summary>
        private void AddCell(Vector2D topLeft, Vector2D topRight, Vector2D bottomLeft, Vector2D bottomRight,
            float u0, float v0, float u1, float v1, Color color)
        {
            var a = new VertexPosition2DColorTexture(topLeft, color, new Vector2D(u0, v0));
            var b = new VertexPosition2DColorTexture(topRight, color, new Vector2D(u1, v0));
            var c = new VertexPosition2DColorTexture(bottomLeft, color, new Vector2D(u0, v1));
            var d = new VertexPosition2DColorTexture(bottomRight, color, new Vector2D(u1, v1));
            _vertices[_count++] = a;
            _vertices[_count++] = b;
            _vertices[_count++] = c;
            _vertices[_count++] = b;
            _vertices[_count++] = d;
            _vertices[_count++] = c;
        }

        /// <summary>
        /// Draws the batch when the texture changes, and makes room for count more vertices.
        /// </summary>
        private void Prepare(Texture2D texture, int count)
        {
            if (texture != _texture)
            {
                Flush();
                _texture = texture;
            }
            if (_count + count > _vertices.Length)
                Array.Resize(ref _vertices, Math.Max(_vertices.Length * 2, _count + count));
        }

        private void Flush()
        {
            if (_count == 0)
                return;
            GCHandle pin = GCHandle.Alloc(_vertices, GCHandleType.Pinned);
            try
            {
                DrawBatch(_texture, VertexPosition2DColorTexture.Description, pin.AddrOfPinnedObject(), _count);
            }
            finally
            {
                pin.Free();
                _count = 0;
            }
        }

        /// <summary>
        /// Without an effect the default program for the texture draws.
        /// </summary>
        private void DrawBatch(Texture2D texture, VertexDescription description, IntPtr vertices, int count)
        {
            IGraphicsDevice device = _renderSupport.Device;
            device.Textures[ProgramSamplers.Texture1Sampler] = texture;
            device.SamplerStates[ProgramSamplers.Texture1Sampler] = _states.SamplerState;
            device.BlendState = _states.BlendState;
            device.StencilState = _states.StencilState;
            device.RasterizerState = _states.RasterizerState;
            Effect effect = _states.Effect;
            if (effect != null)
            {
                effect.Begin();
                device.DrawUserPrimitives(PrimitiveType.TriangleList, description, vertices, 0, count / 3);
                effect.End();
            }
            else
            {
                device.Program = _renderSupport.GetProgram<IDefaultProgram>((ulong)AbstractProgram.GetTextureDefines(texture));
                device.DrawUserPrimitives(PrimitiveType.TriangleList, description, vertices, 0, count / 3);
            }
        }
    }
}
