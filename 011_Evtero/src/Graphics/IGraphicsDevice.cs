/*
 * Abstracts a GPU device. Callers set pipeline state through the properties (program, blend,
 * stencil, rasterizer, scissor, viewport, index buffer, textures and samplers), then issue draw
 * calls that read that state. The device also creates programs, states, textures, render targets
 * and buffers. It raises events when the device or its context becomes ready or is lost.
 */
using System;


namespace Evtero.Graphics
{
    public interface IGraphicsDevice : IDisposable
    {
        event Action DeviceReady;
        event Action DeviceLost;
        
        event Action GraphicsContextualReady;
        event Action GraphicsContextualLost;
        
        event Action<Rectangle> CoordinateSystemChanged;
        
        /// <summary>
        /// Gets associated graphics adapter
        /// </summary>
        /// <value>Returns associated graphics adapter</value>
        IGraphicsAdapter GraphicsAdapter { get; }
        
        /// <summary>
        /// Gets current device status
        /// </summary>
        /// <value>Returns current device status</value>
        GraphicsDeviceStatus Status { get; }
        
        /// <summary>
        /// Gets graphics device capabilities
        /// </summary>
        /// <value>Returns the graphics device's capabilities</value>
        GraphicsDeviceCapabilities Capabilities { get; }
        
        IProgram Program { get; set; }
        BlendState BlendState { get; set; }
        StencilState StencilState { get; set; }
        RasterizerState RasterizerState { get; set; }
        Rectangle ScissorRectangle { get; set; }
        IndexBuffer Indices { get; set; }
        Rectangle ViewPort { get; set; }
        Rectangle CoordinateSystem { get; set; }
        GraphicsDeviceInfo Info { get; }     
        IndexedItemCollection<Texture> Textures { get; }
        IndexedItemCollection<SamplerState> SamplerStates { get; }
        
		AbstractProgram CreateProgram(ProgramDescription description);
		T CreateState<T>(IGraphicsResourceDescription description) where T : class;
		
		T CreateTexture<T>(SurfaceFormat format, int width, int height, bool premultipliedAlpha)
			where T : Texture;
        T CreateRenderTarget<T>(int width, int height, bool premultiplied)
            where T : Texture;
        T CreateRenderTarget<T>(SurfaceFormat format, int width, int height, bool premultiplied)
            where T : Texture;
			
		IndexBuffer CreateIndexBuffer(IndexSize size, int indexCount, BufferUsage usage);
		VertexBuffer CreateVertexBuffer(VertexDescription description, int vertexCount, BufferUsage usage);
		
        void SetRenderTarget(RenderTarget2D renderTarget);

        void Reset();
        void SetVertexBuffer(VertexBuffer buffer);
        
        void Clear(Color color);
        void Clear(ClearPlane plane, Color color, float depth, int stencil);

        /// <summary>
        /// Draws from the buffer set by SetVertexBuffer. primitiveCount counts primitives, not
        /// vertices, so two triangles read 6 vertices in a TriangleList but 4 in a TriangleStrip.
        /// </summary>
        void DrawPrimitives(PrimitiveType primitiveType, int startVertex, int primitiveCount);
        /// <summary>
        /// Draws vertices read from vertexData, laid out as the description says; that memory must
        /// stay valid for the whole call.
        /// </summary>
        void DrawUserPrimitives(PrimitiveType primitiveType, VertexDescription description,
            IntPtr vertexData, int startVertex, int primitiveCount);
        /// <summary>
        /// Takes no buffer parameter, so it reads indices from Indices, starting at startIndex, and
        /// vertices from the buffer set by SetVertexBuffer.
        /// </summary>
        void DrawIndexedPrimitives(PrimitiveType primitiveType, int startIndex, int primitiveCount);
        /// <summary>
        /// Takes vertices from vertexData but, having no index parameter, takes indices from the
        /// Indices buffer; vertexCount gives the number of vertices supplied.
        /// </summary>
        void DrawIndexedUserPrimitives(PrimitiveType primitiveType, VertexDescription description,
            IntPtr vertexData, int vertexCount, int startIndex, int primitiveCount);
    }
}
