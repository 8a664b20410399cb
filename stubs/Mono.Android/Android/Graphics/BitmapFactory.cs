// Stand-in for the Android host (Mono.Android): android.graphics.BitmapFactory, decoding PNG, JPEG,
// GIF and BMP with StbImageSharp into ARGB_8888 bitmaps with premultiplied alpha, as Android does.
using System;
using System.IO;
using Android.Runtime;
using StbImageSharp;

namespace Android.Graphics
{
    [Register("android/graphics/BitmapFactory", DoNotGenerateAcw = true)]
    public class BitmapFactory : Java.Lang.Object
    {
        /// <summary>
        /// Returns null when the stream holds no image it can decode, or when only the bounds were
        /// asked for; OutWidth and OutHeight get the size of the image in the stream. InSampleSize
        /// is rounded down to a power of two and divides both sides.
        /// </summary>
        public static Bitmap DecodeStream(Stream stream, Rect outPadding, Options opts)
        {
            ImageResult image;
            try
            {
                if (opts != null && opts.InJustDecodeBounds)
                {
                    ImageInfo? info = ImageInfo.FromStream(stream);
                    if (info == null)
                        return null;
                    opts.OutWidth = info.Value.Width;
                    opts.OutHeight = info.Value.Height;
                    return null;
                }
                image = ImageResult.FromStream(stream, ColorComponents.RedGreenBlueAlpha);
            }
            catch (Exception)
            {
                return null;
            }

            byte[] pixels = image.Data;
            for (int i = 0; i < pixels.Length; i += 4)
            {
                int a = pixels[i + 3];
                if (a != 255)
                {
                    pixels[i] = (byte)((pixels[i] * a + 127) / 255);
                    pixels[i + 1] = (byte)((pixels[i + 1] * a + 127) / 255);
                    pixels[i + 2] = (byte)((pixels[i + 2] * a + 127) / 255);
                }
            }

            int width = image.Width;
            int height = image.Height;
            int sample = 1;
            if (opts != null)
            {
                opts.OutWidth = width;
                opts.OutHeight = height;
                while (sample * 2 <= opts.InSampleSize)
                    sample *= 2;
            }
            if (sample > 1)
            {
                int sampledWidth = Math.Max(1, width / sample);
                int sampledHeight = Math.Max(1, height / sample);
                pixels = Bitmap.Resample(pixels, width, height, sampledWidth, sampledHeight);
                width = sampledWidth;
                height = sampledHeight;
            }
            return new Bitmap(width, height, pixels);
        }

        [Register("android/graphics/BitmapFactory$Options", DoNotGenerateAcw = true)]
        public class Options : Java.Lang.Object
        {
            public bool InInputShareable { get; set; }
            public bool InPurgeable { get; set; }
            public bool InJustDecodeBounds { get; set; }
            public int InSampleSize { get; set; }
            public int OutWidth { get; set; }
            public int OutHeight { get; set; }
        }
    }
}
