// Stand-in for the Android host (Mono.Android): android.graphics.Bitmap. A decoded bitmap keeps its
// pixels in managed memory as ARGB_8888 does on Android: 4 bytes a pixel in R, G, B, A order, with
// premultiplied alpha.
using System;
using System.Runtime.InteropServices;
using Android.Runtime;

namespace Android.Graphics
{
    [Register("android/graphics/Bitmap", DoNotGenerateAcw = true)]
    public sealed class Bitmap : Java.Lang.Object
    {
        byte[] pixels;
        Config config;
        GCHandle pin;

        Bitmap(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        internal Bitmap(int width, int height, byte[] pixels)
        {
            Width = width;
            Height = height;
            this.pixels = pixels;
            config = Config.Argb8888;
        }

        public int Width { get; private set; }

        public int Height { get; private set; }

        public Config GetConfig()
        {
            return config;
        }

        /// <summary>Pins the pixels and returns their address until UnlockPixels.</summary>
        public IntPtr LockPixels()
        {
            if (!pin.IsAllocated)
                pin = GCHandle.Alloc(pixels, GCHandleType.Pinned);
            return pin.AddrOfPinnedObject();
        }

        public void UnlockPixels()
        {
            if (pin.IsAllocated)
                pin.Free();
        }

        /// <summary>Nearest-pixel scaling (filter is ignored); returns src itself when the size matches.</summary>
        public static Bitmap CreateScaledBitmap(Bitmap src, int dstWidth, int dstHeight, bool filter)
        {
            if (src.Width == dstWidth && src.Height == dstHeight)
                return src;
            return new Bitmap(dstWidth, dstHeight, Resample(src.pixels, src.Width, src.Height, dstWidth, dstHeight));
        }

        internal static byte[] Resample(byte[] pixels, int width, int height, int dstWidth, int dstHeight)
        {
            var result = new byte[dstWidth * dstHeight * 4];
            for (int y = 0; y < dstHeight; y++)
            {
                int sy = y * height / dstHeight;
                for (int x = 0; x < dstWidth; x++)
                {
                    int sx = x * width / dstWidth;
                    Buffer.BlockCopy(pixels, (sy * width + sx) * 4, result, (y * dstWidth + x) * 4, 4);
                }
            }
            return result;
        }

        protected override void Dispose(bool disposing)
        {
            UnlockPixels();
            pixels = null;
            config = null;
            base.Dispose(disposing);
        }

        /// <summary>The pixel layouts of a bitmap; the instances are compared by reference.</summary>
        public sealed class Config : Java.Lang.Object
        {
            public static readonly Config Alpha8 = new Config();
            public static readonly Config Argb4444 = new Config();
            public static readonly Config Argb8888 = new Config();
            public static readonly Config Rgb565 = new Config();

            Config()
            {
            }
        }
    }
}
