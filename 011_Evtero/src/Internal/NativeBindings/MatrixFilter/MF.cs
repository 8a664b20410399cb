using System;
using System.Runtime.InteropServices;

namespace Evtero.Internal.NativeBindings.MatrixFilter {
	static class MF {
#if IPHONE || ANDROID || UWP || DESKTOPGL
		const string lib = "libMatrixFilter.so";
#elif WINDOWS
		const string lib = "MatrixFilter.dll";
#else
		const string lib = "MatrixFilter";
#endif

		const CallingConvention CallConvention = CallingConvention.Cdecl;

		[DllImport (lib, CallingConvention = CallConvention)]
		internal static extern void ApplyFilterToRGBABitmap (Bitmap srcBmp, Bitmap dstBmp, Filter3x3 filter);
		[DllImport (lib, CallingConvention = CallConvention)]
		internal static extern void ApplyFilterToRGBBitmap (Bitmap srcBmp, Bitmap dstBmp, Filter3x3 filter);

		[DllImport (lib, CallingConvention = CallConvention)]
		internal static extern void ApplyFilterToRGBAFrames (Bitmap srcBmp, IntPtr srcFrames, Bitmap dstBmp, IntPtr dstFrames, int framesCount, Filter3x3 filter);
		[DllImport (lib, CallingConvention = CallConvention)]
		internal static extern void ApplyFilterToRGBFrames (Bitmap srcBmp, IntPtr srcFrames, Bitmap dstBmp, IntPtr dstFrames, int framesCount, Filter3x3 filter);

		[DllImport (lib, CallingConvention = CallConvention)]
		internal static extern void ApplyFilterToRGBBitmapAndMakeGrayscale (Bitmap srcBmp, Bitmap dstBmp, Filter3x3 filter);
		[DllImport (lib, CallingConvention = CallConvention)]
		internal static extern void ApplyFilterToRGBABitmapAndMakeGrayscale (Bitmap srcBmp, Bitmap dstBmp, Filter3x3 filter);

		[DllImport (lib, CallingConvention = CallConvention)]
		internal static extern void ApplyFilterToRGBAFramesAndMakeGrayscale (Bitmap srcBmp, IntPtr srcFrames, Bitmap dstBmp, IntPtr dstFrames, int framesCount, Filter3x3 filter);
		[DllImport (lib, CallingConvention = CallConvention)]
		internal static extern void ApplyFilterToRGBFramesAndMakeGrayscale (Bitmap srcBmp, IntPtr srcFrames, Bitmap dstBmp, IntPtr dstFrames, int framesCount, Filter3x3 filter);

		internal struct Filter3x3 {
			internal float m_00, m_01, m_02, m_10, m_11, m_12, m_20, m_21, m_22;
			internal float divisor;
			internal float offset;

			internal Filter3x3 (Graphics.MatrixFilter filter) {
				m_00 = filter.Matrix[0,0];
				m_01 = filter.Matrix[0,1];
				m_02 = filter.Matrix[0,2];
				m_10 = filter.Matrix[1,0];
				m_11 = filter.Matrix[1,1];
				m_12 = filter.Matrix[1,2];
				m_20 = filter.Matrix[2,0];
				m_21 = filter.Matrix[2,1];
				m_22 = filter.Matrix[2,2];
				divisor = filter.Divisor;
				offset = filter.Offset;
			}
		}

		internal struct Rectangle {
			internal Int32 x, y;
			internal Int32 width, height;

			internal Rectangle (Int32 x, Int32 y, Int32 width, Int32 height) {
				this.x = x;
				this.y = y;
				this.width = width;
				this.height = height;
			}

			internal Rectangle (Int32 width, Int32 height) : this (0, 0, width, height) {
			}

			internal Rectangle (Evtero.Rectangle rect) {
				this.x = rect.X;
				this.y = rect.Y;
				this.width = rect.Width;
				this.height = rect.Height;
			}
		}

		internal struct Size {
			internal Int32 width, height;

			internal Size (Int32 width, Int32 height) {
				this.width = width;
				this.height = height;
			}

			internal Size (Evtero.Size size) {
				this.width = size.Width;
				this.height = size.Height;
			}
		}

		internal struct Point {
			internal Int32 x, y;

			internal Point (Int32 x, Int32 y) {
				this.x = x;
				this.y = y;
			}

			internal Point (Evtero.Point point) {
				this.x = point.X;
				this.y = point.Y;
			}
		}

		internal struct SpriteFrame {
			internal Rectangle sourceRectangle;
			internal Point offset;
			internal Size dimension;

			internal SpriteFrame (Evtero.Graphics.SpriteFrame frame) {
				this.sourceRectangle = new Rectangle (frame.sourceRectangle);
				this.offset = new Point (frame.offset);
				this.dimension = new Size (frame.width, frame.height);
			}
		}

		internal struct Bitmap {
			internal IntPtr buffer;
			internal Int32 width, height;
			internal Evtero.Graphics.SurfaceFormat format;

			internal Bitmap (Evtero.Graphics.Image img) {
				this.buffer = img.GetData ();
				this.width = img.GetWidth ();
				this.height = img.GetHeight ();
				this.format = img.GetFormat ();
			}
		}
	}
}
