using System;
using System.Runtime.InteropServices;
using OpenTK.Graphics;
using OpenTK.Graphics.ES20;

namespace Evtero.Graphics
{
	/// <summary>
	/// A 2D OpenGL ES texture; the first row of its data is the top of the image (texture
	/// coordinate v = 0). Made by the device and used on the device's GL thread; one made where
	/// no GL context is current (content loaded on a worker thread, as screens load theirs) keeps
	/// its pixels and is made on the GL thread when it is first drawn.
	/// </summary>
	public class Texture2D : Texture
	{
		private int _id;
		private bool _deferred;
		private byte[] _pending;

		internal Texture2D(IGraphicsDevice device, SurfaceFormat format, int width, int height, bool premultipliedAlpha)
			:base(device, format, width, height, premultipliedAlpha)
		{
			if (GraphicsContext.CurrentContext == null)
			{
				_deferred = true;
				return;
			}
			_id = GL.GenTexture();
			GL.BindTexture(All.Texture2D, _id);
			if (!IsCompressed)
			{
				try
				{
					Upload(IntPtr.Zero);
				}
				catch (NotSupportedException)
				{
					Dispose();
					throw;
				}
			}
		}

		internal int Id
		{
			get
			{
				if (_deferred && GraphicsContext.CurrentContext != null)
				{
					_deferred = false;
					_id = GL.GenTexture();
					GL.BindTexture(All.Texture2D, _id);
					if (_pending == null)
					{
						if (!IsCompressed)
							Upload(IntPtr.Zero);
					}
					else
					{
						var pin = GCHandle.Alloc(_pending, GCHandleType.Pinned);
						Upload(pin.AddrOfPinnedObject());
						pin.Free();
						_pending = null;
					}
				}
				return _id;
			}
		}

		/// <summary>
		/// The sampler state last put on this texture; GL ES keeps filtering and wrapping with the
		/// texture, so the device sets them again only when another state is used.
		/// </summary>
		internal SamplerState AppliedSamplerState;

		/// <summary>
		/// Replaces every pixel: width * height pixels in the texture's format, rows packed with
		/// no padding, or for PVRTC the compressed blocks.
		/// </summary>
		public void SetData(IntPtr data)
		{
			if (_deferred)
			{
				_pending = new byte[DataSize()];
				Marshal.Copy(data, _pending, 0, _pending.Length);
				return;
			}
			GL.BindTexture(All.Texture2D, _id);
			Upload(data);
			// The texture is now bound to the active unit behind the device's back.
			((Internal.OpenGL.OpenGL20GraphicsDevice)Device).TextureBindingsChanged();
		}

		private bool IsCompressed
		{
			get
			{
				return Format == SurfaceFormat.RgbPvrtc2 || Format == SurfaceFormat.RgbaPvrtc2 ||
					Format == SurfaceFormat.RgbPvrtc4 || Format == SurfaceFormat.RgbaPvrtc4;
			}
		}

		private void Upload(IntPtr data)
		{
			All format, type;
			switch (Format)
			{
				case SurfaceFormat.Rgb888: format = All.Rgb; type = All.UnsignedByte; break;
				case SurfaceFormat.Rgba8888: format = All.Rgba; type = All.UnsignedByte; break;
				case SurfaceFormat.Rgb565: format = All.Rgb; type = All.UnsignedShort565; break;
				case SurfaceFormat.Rgba4444: format = All.Rgba; type = All.UnsignedShort4444; break;
				case SurfaceFormat.Rgba5551: format = All.Rgba; type = All.UnsignedShort5551; break;
				case SurfaceFormat.Luminance: format = All.Luminance; type = All.UnsignedByte; break;
				case SurfaceFormat.LuminanceAlpha: format = All.LuminanceAlpha; type = All.UnsignedByte; break;
				case SurfaceFormat.Alpha: format = All.Alpha; type = All.UnsignedByte; break;
				case SurfaceFormat.Bgra8888: format = All.BgraExt; type = All.UnsignedByte; break;
				case SurfaceFormat.RgbPvrtc2:
					UploadCompressed(All.CompressedRgbPvrtc2Bppv1Img, 2, 16, data); return;
				case SurfaceFormat.RgbaPvrtc2:
					UploadCompressed(All.CompressedRgbaPvrtc2Bppv1Img, 2, 16, data); return;
				case SurfaceFormat.RgbPvrtc4:
					UploadCompressed(All.CompressedRgbPvrtc4Bppv1Img, 4, 8, data); return;
				case SurfaceFormat.RgbaPvrtc4:
					UploadCompressed(All.CompressedRgbaPvrtc4Bppv1Img, 4, 8, data); return;
				default:
					throw new NotSupportedException(Format + " textures are not supported by OpenGL ES 2.0");
			}
			// BGRA data goes into an RGBA texture on a desktop driver, into a BGRA one on ES.
			All internalFormat = format == All.BgraExt ? All.Rgba : format;
			GL.TexImage2D(All.Texture2D, 0, internalFormat, Width, Height, 0, format, type, data);
		}

		/// <summary>
		/// PVRTC blocks cover at least blockWidth x 8 pixels, so small textures take a whole
		/// block.
		/// </summary>
		private void UploadCompressed(All format, int bitsPerPixel, int blockWidth, IntPtr data)
		{
			GL.CompressedTexImage2D(All.Texture2D, 0, format, Width, Height, 0, CompressedSize(bitsPerPixel, blockWidth), data);
		}

		private int CompressedSize(int bitsPerPixel, int blockWidth)
		{
			return Math.Max(Width, blockWidth) * Math.Max(Height, 8) * bitsPerPixel / 8;
		}

		/// <summary>The bytes SetData reads, as Upload hands them to GL.</summary>
		private int DataSize()
		{
			switch (Format)
			{
				case SurfaceFormat.RgbPvrtc2:
				case SurfaceFormat.RgbaPvrtc2: return CompressedSize(2, 16);
				case SurfaceFormat.RgbPvrtc4:
				case SurfaceFormat.RgbaPvrtc4: return CompressedSize(4, 8);
				case SurfaceFormat.Rgb888: return Width * Height * 3;
				case SurfaceFormat.Rgba8888:
				case SurfaceFormat.Bgra8888: return Width * Height * 4;
				case SurfaceFormat.Luminance:
				case SurfaceFormat.Alpha: return Width * Height;
				default: return Width * Height * 2;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (_id != 0)
			{
				GL.DeleteTexture(_id);
				_id = 0;
			}
			base.Dispose(disposing);
		}
	}
}
