/*
 * Decodes an image stream into an Android Bitmap, optionally downsampling and resizing it to a
 * requested size, and wraps it as an engine Image. CreateImage returns null when decoding yields
 * no bitmap, or yields a bitmap without a config. Otherwise the constructor locks the bitmap's
 * pixels and GetData hands out that locked pointer. Dispose unlocks and releases the bitmap, so
 * the pointer is valid only until disposal.
 */
using System;
using System.IO;
using Evtero.Graphics;
using Evtero.Content;

using Android.Graphics;

namespace Evtero.Android
{
	internal class AndroidImage : Image
	{
		private Bitmap bitmap;
		private IntPtr pointer;

		public static AndroidImage CreateImage(Stream st, ImageOption option)
		{
			AndroidImage image = null;

			using (BitmapFactory.Options options = new BitmapFactory.Options())
			{
				options.InInputShareable = true;
				options.InPurgeable = true;

				Bitmap bitmap;

				if (option.Scale)
				{
					// A bounds-only decode reads the source size without allocating pixels. It
					// reads from the stream, so the stream must be seekable for the rewind below.
					options.InJustDecodeBounds = true;
					BitmapFactory.DecodeStream(st, null, options);

					// These are integer ratios of source to target size. A 1024x512 source with a
					// 256x256 target gives 4 and 2, and the smaller (2) is used, so the sampled
					// 512x256 bitmap is never smaller than the target before the final resize. A
					// zero target dimension throws DivideByZeroException.
					int scaleW = options.OutWidth / option.OutWidth;
					int scaleH = options.OutHeight / option.OutHeight;
					options.InSampleSize = scaleW < scaleH ? scaleW : scaleH;

					options.InJustDecodeBounds = false;
					st.Seek(0, SeekOrigin.Begin);

					Bitmap orignal = BitmapFactory.DecodeStream(st, null, options);
					// CreateScaledBitmap can return its input when the size already matches, so
					// the decoded bitmap is disposed only when a separate one was created. A null
					// decode leaves both null and skips the dispose.
					bitmap = orignal == null ? null : Bitmap.CreateScaledBitmap(orignal, option.OutWidth, option.OutHeight, false);
					if (bitmap != orignal)
						orignal.Dispose();
				}
				else
				{
					bitmap = BitmapFactory.DecodeStream(st, null, options);
				}

				if (bitmap != null)
				{
					// java tests for config != null.

					if (bitmap.GetConfig() != null)
					{
						image = new AndroidImage(bitmap);
					}
					else
					{
						bitmap.Dispose();
						// most probably a mime type problem or
						// the image can't be decoded.
					}
				}
			}

			return image;
		}

		public AndroidImage(Bitmap bitmap) : base()
		{
			this.bitmap = bitmap;
			this.pointer = this.bitmap.LockPixels ();
		}

		public override bool PremultipliedAlpha { get { return true; } }

		public override SurfaceFormat GetFormat()
		{
			// Any config not matched below keeps the Rgba8888 default.
			SurfaceFormat surfaceFormat = SurfaceFormat.Rgba8888;
			Bitmap.Config config = this.bitmap.GetConfig();

			if (config == Bitmap.Config.Argb8888)
			{
				surfaceFormat = SurfaceFormat.Rgba8888;
			}
			else if (config == Bitmap.Config.Argb4444)
			{
				surfaceFormat = SurfaceFormat.Rgba4444;
			}
			else if (config == Bitmap.Config.Rgb565)
			{
				surfaceFormat = SurfaceFormat.Rgb565;
			}
			else if (config == Bitmap.Config.Alpha8)
			{
				surfaceFormat = SurfaceFormat.Alpha;
			}

			return surfaceFormat;
		}

		public override int GetWidth()
		{
			return this.bitmap.Width;
		}

		public override int GetHeight()
		{
			return this.bitmap.Height;
		}

		public override IntPtr GetData()
		{
			return this.pointer;
		}

		protected override void Dispose(Boolean disposing)
		{
			if(disposing)
			{
				// Pixels are unlocked before the bitmap is disposed, which ends the validity of
				// the pointer returned by GetData.
				this.bitmap.UnlockPixels();
				this.bitmap.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
