using System;
using OpenTK.Graphics.ES20;
using Evtero.Graphics;
using Evtero.Internal.OpenGL.States;
using BufferUsage = Evtero.Graphics.BufferUsage;
using PrimitiveType = Evtero.Graphics.PrimitiveType;

namespace Evtero.Internal.OpenGL
{
	/// <summary>
	/// The OpenGL ES 2.0 device. It lives on the GL thread of its adapter: it is ready once the
	/// adapter has made the frame buffer, and lost with it. Render states, textures and samplers
	/// are sent to GL only when a draw needs them and only where they differ from what GL has;
	/// the program alone is made current when it is set, so its parameters can be set next.
	/// </summary>
	internal sealed class OpenGL20GraphicsDevice : IGraphicsDevice
	{
		private const int TextureUnits = 8;
		// Attribute arrays the device turns off when a draw does not use them.
		private const int Attributes = 8;

		private readonly IOpenGLGraphicsAdapter _adapter;
		private readonly IndexedItemCollection<Texture> _textures = new IndexedItemCollection<Texture>(TextureUnits);
		private readonly IndexedItemCollection<SamplerState> _samplerStates = new IndexedItemCollection<SamplerState>(TextureUnits);

		// States used where none is set: blending off, stencil off, no scissor, linear clamp.
		private readonly OpenGLBlendState _opaque;
		private readonly OpenGLStencilState _stencilDisabled;
		private readonly OpenGLRasterizerState _rasterizerDefault;
		private readonly OpenGLSamplerState _linearClamp;

		private GraphicsDeviceStatus _status = GraphicsDeviceStatus.Lost;
		private GraphicsDeviceCapabilities _capabilities;
		private GraphicsDeviceInfo _info;

		private IProgram _program;
		private BlendState _blendState;
		private StencilState _stencilState;
		private RasterizerState _rasterizerState;
		private Rectangle _scissorRectangle;
		private Rectangle _viewPort;
		private Rectangle _coordinateSystem;
		private IndexBuffer _indices;
		private VertexBuffer _vertexBuffer;
		private RenderTarget2D _renderTarget;

		// What GL has now; null or false means unknown, so it is sent again.
		private GLShaderProgram _appliedProgram;
		private OpenGLBlendState _appliedBlendState;
		private OpenGLStencilState _appliedStencilState;
		private OpenGLRasterizerState _appliedRasterizerState;
		private bool _viewPortApplied;
		private Rectangle _appliedViewPort;
		private bool _scissorApplied;
		private Rectangle _appliedScissor;
		private readonly Texture2D[] _boundTextures = new Texture2D[TextureUnits];
		private int _enabledAttributes;
		private bool _attributesKnown;

		public event Action DeviceReady;
		public event Action DeviceLost;
		public event Action GraphicsContextualReady;
		public event Action GraphicsContextualLost;
		public event Action<Rectangle> CoordinateSystemChanged;

		public OpenGL20GraphicsDevice(IOpenGLGraphicsAdapter adapter)
		{
			_adapter = adapter;
			_opaque = new OpenGLBlendState(this, BlendDescription.Opaque);
			_stencilDisabled = new OpenGLStencilState(this, StencilDescription.Disabled);
			_rasterizerDefault = new OpenGLRasterizerState(this, new RasterizerDescription { LineWidth = 1f });
			_linearClamp = new OpenGLSamplerState(this, SamplerDescription.LinearClamp);

			_adapter.AdapterReady += OnAdapterReady;
			_adapter.AdapterLost += OnAdapterLost;
			_adapter.DisplayModeChange += OnDisplayModeChange;
		}

		public IGraphicsAdapter GraphicsAdapter
		{
			get { return _adapter; }
		}

		public GraphicsDeviceStatus Status
		{
			get { return _status; }
		}

		public GraphicsDeviceCapabilities Capabilities
		{
			get { return _capabilities; }
		}

		public GraphicsDeviceInfo Info
		{
			get { return _info; }
		}

		public IProgram Program
		{
			get { return _program; }
			set
			{
				_program = value;
				var program = value as GLShaderProgram;
				if (program != null && _status == GraphicsDeviceStatus.Normal && program != _appliedProgram)
				{
					GL.UseProgram(program.Id);
					_appliedProgram = program;
				}
			}
		}

		public BlendState BlendState
		{
			get { return _blendState; }
			set { _blendState = value; }
		}

		public StencilState StencilState
		{
			get { return _stencilState; }
			set { _stencilState = value; }
		}

		public RasterizerState RasterizerState
		{
			get { return _rasterizerState; }
			set { _rasterizerState = value; }
		}

		/// <summary>
		/// In pixels from the top left of the target; used while the rasterizer state has the
		/// scissor test on.
		/// </summary>
		public Rectangle ScissorRectangle
		{
			get { return _scissorRectangle; }
			set { _scissorRectangle = value; }
		}

		public IndexBuffer Indices
		{
			get { return _indices; }
			set { _indices = value; }
		}

		public Rectangle ViewPort
		{
			get { return _viewPort; }
			set { _viewPort = value; }
		}

		/// <summary>
		/// The rectangle of drawing coordinates that fills the viewport: X, Y at its top left.
		/// </summary>
		public Rectangle CoordinateSystem
		{
			get { return _coordinateSystem; }
			set
			{
				if (_coordinateSystem != value)
				{
					_coordinateSystem = value;
					if (CoordinateSystemChanged != null)
						CoordinateSystemChanged(value);
				}
			}
		}

		public IndexedItemCollection<Texture> Textures
		{
			get { return _textures; }
		}

		public IndexedItemCollection<SamplerState> SamplerStates
		{
			get { return _samplerStates; }
		}

		public AbstractProgram CreateProgram(ProgramDescription description)
		{
			GLShaderProgram program;
			if (description.Type == typeof(IDefaultProgram))
				program = new OpenGL20DefaultProgram(this);
			else if (description.Type == typeof(IBlurProgram))
				program = new BlurProgram(this);
			else if (description.Type == typeof(IHueProgram))
				program = new HueProgram(this);
			else if (description.Type == typeof(IContrastProgram))
				program = new ContrastProgram(this);
			else if (description.Type == typeof(ISaturationProgram))
				program = new SaturationProgram(this);
			else if (description.Type == typeof(IBrightnessProgram))
				program = new BrightnessProgram(this);
			else
				throw new NotSupportedException("no program offers " + description.Type);

			program.Build(description.Defines);
			// Building left the new program current.
			_appliedProgram = program;
			return program;
		}

		public T CreateState<T>(IGraphicsResourceDescription description) where T : class
		{
			GraphicsResource state;
			if (description is BlendDescription)
				state = new OpenGLBlendState(this, (BlendDescription)description);
			else if (description is StencilDescription)
				state = new OpenGLStencilState(this, (StencilDescription)description);
			else if (description is SamplerDescription)
				state = new OpenGLSamplerState(this, (SamplerDescription)description);
			else if (description is RasterizerDescription)
				state = new OpenGLRasterizerState(this, (RasterizerDescription)description);
			else
				throw new NotSupportedException("no state is made from " + description);

			T result = state as T;
			if (result == null)
				throw new ArgumentException(description.GetType().Name + " makes no " + typeof(T).Name, "description");
			return result;
		}

		public T CreateTexture<T>(SurfaceFormat format, int width, int height, bool premultipliedAlpha)
			where T : Texture
		{
			Texture texture;
			if (typeof(T) == typeof(RenderTarget2D))
				texture = new RenderTarget2D(this, format, width, height, premultipliedAlpha);
			else if (typeof(T).IsAssignableFrom(typeof(Texture2D)))
				texture = new Texture2D(this, format, width, height, premultipliedAlpha);
			else
				throw new NotSupportedException("no " + typeof(T).Name + " textures");
			TextureBindingsChanged();
			return (T)texture;
		}

		public T CreateRenderTarget<T>(int width, int height, bool premultiplied)
			where T : Texture
		{
			return CreateRenderTarget<T>(SurfaceFormat.Rgba8888, width, height, premultiplied);
		}

		public T CreateRenderTarget<T>(SurfaceFormat format, int width, int height, bool premultiplied)
			where T : Texture
		{
			if (!typeof(T).IsAssignableFrom(typeof(RenderTarget2D)))
				throw new NotSupportedException("no " + typeof(T).Name + " render targets");
			Texture texture = new RenderTarget2D(this, format, width, height, premultiplied);
			TextureBindingsChanged();
			return (T)texture;
		}

		public IndexBuffer CreateIndexBuffer(IndexSize size, int indexCount, BufferUsage usage)
		{
			return new IndexBuffer(this, size, indexCount, usage);
		}

		public VertexBuffer CreateVertexBuffer(VertexDescription description, int vertexCount, BufferUsage usage)
		{
			return new VertexBuffer(this, description, vertexCount, usage);
		}

		/// <summary>
		/// Null draws to the adapter's frame buffer again. The viewport and coordinate system stay
		/// as they are: the caller sets them for the target.
		/// </summary>
		public void SetRenderTarget(RenderTarget2D renderTarget)
		{
			_renderTarget = renderTarget;
			GL.BindFramebuffer(All.Framebuffer, renderTarget != null ? renderTarget.FrameBufferId : _adapter.FrameBufferId);
			_scissorApplied = false;
		}

		/// <summary>
		/// Unsets the program, states, buffers, textures and samplers, and forgets what GL has, so
		/// the next draw sends everything again.
		/// </summary>
		public void Reset()
		{
			_program = null;
			_blendState = null;
			_stencilState = null;
			_rasterizerState = null;
			_indices = null;
			_vertexBuffer = null;
			for (int i = 0; i < TextureUnits; i++)
			{
				_textures[i] = null;
				_samplerStates[i] = null;
			}
			ForgetAppliedState();
		}

		public void SetVertexBuffer(VertexBuffer buffer)
		{
			_vertexBuffer = buffer;
		}

		/// <summary>
		/// Clears all planes: color to the given color, stencil to 0.
		/// </summary>
		public void Clear(Color color)
		{
			Clear(ClearPlane.All, color, 1f, 0);
		}

		/// <summary>
		/// Clears whole planes, whatever the blend and stencil write masks are; only the scissor
		/// test of the rasterizer state limits it.
		/// </summary>
		public void Clear(ClearPlane plane, Color color, float depth, int stencil)
		{
			CheckReady();
			ApplyRasterizerState();
			ClearBufferMask mask = 0;
			if ((plane & ClearPlane.Color) != 0)
			{
				GL.ColorMask(true, true, true, true);
				_appliedBlendState = null;
				GL.ClearColor(color.R / 255f, color.G / 255f, color.B / 255f, color.A / 255f);
				mask |= ClearBufferMask.ColorBufferBit;
			}
			if ((plane & ClearPlane.Depth) != 0)
			{
				GL.ClearDepth(depth);
				mask |= ClearBufferMask.DepthBufferBit;
			}
			if ((plane & ClearPlane.Stencil) != 0)
			{
				GL.StencilMask(-1);
				_appliedStencilState = null;
				GL.ClearStencil(stencil);
				mask |= ClearBufferMask.StencilBufferBit;
			}
			GL.Clear(mask);
		}

		public void DrawPrimitives(PrimitiveType primitiveType, int startVertex, int primitiveCount)
		{
			if (_vertexBuffer == null)
				throw new InvalidOperationException("no vertex buffer is set");
			GLShaderProgram program = ApplyState();
			GL.BindBuffer(All.ArrayBuffer, _vertexBuffer.Id);
			SetVertexAttributes(program, _vertexBuffer.Description, IntPtr.Zero);
			GL.DrawArrays(Mode(primitiveType), startVertex, VertexCount(primitiveType, primitiveCount));
		}

		public void DrawUserPrimitives(PrimitiveType primitiveType, VertexDescription description,
			IntPtr vertexData, int startVertex, int primitiveCount)
		{
			GLShaderProgram program = ApplyState();
			GL.BindBuffer(All.ArrayBuffer, 0);
			SetVertexAttributes(program, description, vertexData);
			GL.DrawArrays(Mode(primitiveType), startVertex, VertexCount(primitiveType, primitiveCount));
		}

		public void DrawIndexedPrimitives(PrimitiveType primitiveType, int startIndex, int primitiveCount)
		{
			if (_vertexBuffer == null)
				throw new InvalidOperationException("no vertex buffer is set");
			if (_indices == null)
				throw new InvalidOperationException("no index buffer is set");
			GLShaderProgram program = ApplyState();
			GL.BindBuffer(All.ArrayBuffer, _vertexBuffer.Id);
			SetVertexAttributes(program, _vertexBuffer.Description, IntPtr.Zero);
			DrawIndices(primitiveType, startIndex, primitiveCount);
		}

		/// <summary>
		/// The vertices come from memory, the indices from the Indices buffer.
		/// </summary>
		public void DrawIndexedUserPrimitives(PrimitiveType primitiveType, VertexDescription description,
			IntPtr vertexData, int vertexCount, int startIndex, int primitiveCount)
		{
			if (_indices == null)
				throw new InvalidOperationException("no index buffer is set");
			GLShaderProgram program = ApplyState();
			GL.BindBuffer(All.ArrayBuffer, 0);
			SetVertexAttributes(program, description, vertexData);
			DrawIndices(primitiveType, startIndex, primitiveCount);
		}

		public void Dispose()
		{
			_adapter.AdapterReady -= OnAdapterReady;
			_adapter.AdapterLost -= OnAdapterLost;
			_adapter.DisplayModeChange -= OnDisplayModeChange;
			_status = GraphicsDeviceStatus.Lost;
		}

		/// <summary>
		/// Something bound textures behind the device's back, so it binds its own again.
		/// </summary>
		internal void TextureBindingsChanged()
		{
			Array.Clear(_boundTextures, 0, TextureUnits);
		}

		private void OnAdapterReady()
		{
			_info = new GraphicsDeviceInfo(GL.GetString(All.Vendor), GL.GetString(All.Renderer), GL.GetString(All.Version));
			string extensions = GL.GetString(All.Extensions) ?? string.Empty;
			_capabilities = extensions.Contains("GL_OES_texture_npot") || extensions.Contains("GL_ARB_texture_non_power_of_two")
				? GraphicsDeviceCapabilities.NonPow2Textures : GraphicsDeviceCapabilities.None;
			// Rows of any width are packed with no padding, both ways.
			GL.PixelStore(All.UnpackAlignment, 1);
			GL.PixelStore(All.PackAlignment, 1);
			ForgetAppliedState();
			_status = GraphicsDeviceStatus.Normal;
			if (_adapter.CurrentDisplayMode != null)
				OnDisplayModeChange(_adapter.CurrentDisplayMode);
			if (DeviceReady != null)
				DeviceReady();
			if (GraphicsContextualReady != null)
				GraphicsContextualReady();
		}

		private void OnAdapterLost()
		{
			_status = GraphicsDeviceStatus.Lost;
			ForgetAppliedState();
			if (GraphicsContextualLost != null)
				GraphicsContextualLost();
			if (DeviceLost != null)
				DeviceLost();
		}

		/// <summary>
		/// Drawing to the screen fills it, one coordinate a pixel.
		/// </summary>
		private void OnDisplayModeChange(DisplayMode mode)
		{
			if (_renderTarget == null)
			{
				ViewPort = new Rectangle(0, 0, mode.Width, mode.Height);
				CoordinateSystem = new Rectangle(0, 0, mode.Width, mode.Height);
			}
		}

		private void ForgetAppliedState()
		{
			_appliedProgram = null;
			_appliedBlendState = null;
			_appliedStencilState = null;
			_appliedRasterizerState = null;
			_viewPortApplied = false;
			_scissorApplied = false;
			TextureBindingsChanged();
			_attributesKnown = false;
		}

		private void CheckReady()
		{
			if (_status != GraphicsDeviceStatus.Normal)
				throw new InvalidOperationException("the graphics device is lost");
		}

		private GLShaderProgram ApplyState()
		{
			CheckReady();
			var program = _program as GLShaderProgram;
			if (program == null)
				throw new InvalidOperationException("no program is set");

			ApplyRasterizerState();
			ApplyBlendState();
			ApplyStencilState();

			if (program != _appliedProgram)
			{
				GL.UseProgram(program.Id);
				_appliedProgram = program;
			}
			program.SetProjection(_coordinateSystem);

			ApplyTextures();
			return program;
		}

		private void ApplyRasterizerState()
		{
			if (!_viewPortApplied || _appliedViewPort != _viewPort)
			{
				GL.Viewport(_viewPort.X, _viewPort.Y, _viewPort.Width, _viewPort.Height);
				_appliedViewPort = _viewPort;
				_viewPortApplied = true;
			}

			var rasterizer = (_rasterizerState as OpenGLRasterizerState) ?? _rasterizerDefault;
			if (rasterizer != _appliedRasterizerState)
			{
				if (rasterizer.ScissorEnable)
					GL.Enable(All.ScissorTest);
				else
					GL.Disable(All.ScissorTest);
				if (rasterizer.LineWidth > 0f)
					GL.LineWidth(rasterizer.LineWidth);
				_appliedRasterizerState = rasterizer;
			}

			if (rasterizer.ScissorEnable)
			{
				// GL counts rows from the bottom. A render target is drawn upside down (its
				// coordinate system is flipped), so there the rows already match.
				Rectangle scissor = _scissorRectangle;
				if (_renderTarget == null && _adapter.CurrentDisplayMode != null)
					scissor.Y = _adapter.CurrentDisplayMode.Height - scissor.Y - scissor.Height;
				if (!_scissorApplied || _appliedScissor != scissor)
				{
					GL.Scissor(scissor.X, scissor.Y, scissor.Width, scissor.Height);
					_appliedScissor = scissor;
					_scissorApplied = true;
				}
			}
		}

		private void ApplyBlendState()
		{
			var blend = (_blendState as OpenGLBlendState) ?? _opaque;
			if (blend == _appliedBlendState)
				return;
			if (blend.Enable)
				GL.Enable(All.Blend);
			else
				GL.Disable(All.Blend);
			GL.BlendEquation(blend.EquationMode);
			GL.BlendFunc(blend.BlendFactorSrc, blend.BlendFactorDest);
			GL.ColorMask(blend.WriteMaskR, blend.WriteMaskG, blend.WriteMaskB, blend.WriteMaskA);
			_appliedBlendState = blend;
		}

		private void ApplyStencilState()
		{
			var stencil = (_stencilState as OpenGLStencilState) ?? _stencilDisabled;
			if (stencil == _appliedStencilState)
				return;
			if (stencil.Enable)
				GL.Enable(All.StencilTest);
			else
				GL.Disable(All.StencilTest);
			GL.StencilFunc(stencil.StencilFunction, stencil.ReferenceValue, stencil.Mask);
			GL.StencilOp(stencil.FailStencilOperation, stencil.ZFailStencilOperation, stencil.ZPassStencilOperation);
			GL.StencilMask(stencil.WriteMask);
			_appliedStencilState = stencil;
		}

		/// <summary>
		/// Binds each slot's texture to its unit and gives it the slot's sampler state.
		/// </summary>
		private void ApplyTextures()
		{
			for (int unit = 0; unit < TextureUnits; unit++)
			{
				var texture = _textures[unit] as Texture2D;
				var sampler = (_samplerStates[unit] as OpenGLSamplerState) ?? _linearClamp;
				bool bind = texture != _boundTextures[unit];
				bool sample = texture != null && texture.AppliedSamplerState != sampler;
				if (!bind && !sample)
					continue;

				GL.ActiveTexture(All.Texture0 + unit);
				if (bind)
				{
					GL.BindTexture(All.Texture2D, texture != null ? texture.Id : 0);
					_boundTextures[unit] = texture;
				}
				if (sample)
				{
					GL.TexParameter(All.Texture2D, All.TextureMinFilter, sampler.MinFilter);
					GL.TexParameter(All.Texture2D, All.TextureMagFilter, sampler.MagFilter);
					GL.TexParameter(All.Texture2D, All.TextureWrapS, sampler.AddressModeU);
					GL.TexParameter(All.Texture2D, All.TextureWrapT, sampler.AddressModeV);
					texture.AppliedSamplerState = sampler;
				}
			}
		}

		/// <summary>
		/// Points each element the program takes at its place in the vertex data (a buffer
		/// offset when a buffer is bound) and turns off the attribute arrays no element uses.
		/// </summary>
		private void SetVertexAttributes(GLShaderProgram program, VertexDescription description, IntPtr address)
		{
			int enabled = _attributesKnown ? _enabledAttributes : 0;
			int used = 0;
			foreach (VertexElement element in description.Elements)
			{
				int location = program.AttributeLocation(element);
				if (location < 0)
					continue;
				if ((used & (1 << location)) != 0)
					continue;
				var input = new InputElement(element.Format, description.Stride, address + element.Offset);
				used |= 1 << location;
				if ((enabled & (1 << location)) == 0)
					GL.EnableVertexAttribArray(location);
				switch (input.Format)
				{
					case VertexFormat.Vector2D:
						GL.VertexAttribPointer(location, 2, All.Float, false, input.Stride, input.Address);
						break;
					case VertexFormat.Color:
						GL.VertexAttribPointer(location, 4, All.UnsignedByte, true, input.Stride, input.Address);
						break;
					case VertexFormat.ColorF:
						GL.VertexAttribPointer(location, 4, All.Float, false, input.Stride, input.Address);
						break;
				}
			}
			int unused = (_attributesKnown ? _enabledAttributes : (1 << Attributes) - 1) & ~used;
			for (int location = 0; unused != 0; location++, unused >>= 1)
			{
				if ((unused & 1) != 0)
					GL.DisableVertexAttribArray(location);
			}
			_enabledAttributes = used;
			_attributesKnown = true;
		}

		private void DrawIndices(PrimitiveType primitiveType, int startIndex, int primitiveCount)
		{
			GL.BindBuffer(All.ElementArrayBuffer, _indices.Id);
			int size = (int)_indices.IndexSize;
			GL.DrawElements(Mode(primitiveType), VertexCount(primitiveType, primitiveCount),
				size == 1 ? All.UnsignedByte : All.UnsignedShort, (IntPtr)(startIndex * size));
		}

		private static All Mode(PrimitiveType primitiveType)
		{
			switch (primitiveType)
			{
				case PrimitiveType.TriangleList: return All.Triangles;
				case PrimitiveType.TriangleStrip: return All.TriangleStrip;
				case PrimitiveType.TriangleFan: return All.TriangleFan;
				case PrimitiveType.LineList: return All.Lines;
				case PrimitiveType.LineStrip: return All.LineStrip;
				case PrimitiveType.LineLoop: return All.LineLoop;
				case PrimitiveType.Points: return All.Points;
				default: throw new ArgumentOutOfRangeException("primitiveType");
			}
		}

		private static int VertexCount(PrimitiveType primitiveType, int primitiveCount)
		{
			switch (primitiveType)
			{
				case PrimitiveType.TriangleList: return primitiveCount * 3;
				case PrimitiveType.TriangleStrip:
				case PrimitiveType.TriangleFan: return primitiveCount + 2;
				case PrimitiveType.LineList: return primitiveCount * 2;
				case PrimitiveType.LineStrip: return primitiveCount + 1;
				default: return primitiveCount;
			}
		}
	}
}
