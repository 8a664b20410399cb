/*
 * Default image decoder that recognises only ZPVR and PVR streams and returns null for any other
 * format. It passes the conversion flags given at construction to whichever image creator matches.
 * The one-argument Decode forwards with the default image option.
 */
using System.IO;
using Evtero.Graphics;

namespace Evtero.Content
{
    public class ImageProvider : IImageProvider
    {
        private PVRConversionFlags flags;

        public ImageProvider()
            : this(PVRConversionFlags.None)
        {
        }

        public ImageProvider(PVRConversionFlags flags)
        {
            this.flags = flags;
        }

		public virtual Image Decode(Stream stream)
		{
			return this.Decode(stream, ImageOption.DefaultImageOption);
		}

        public virtual Image Decode(Stream stream, ImageOption option)
        {
            Image image = null;
            // try zpvr
            stream.Seek (0, SeekOrigin.Begin);
            // ZPVR is tested first; the plain PVR probe only runs when the ZPVR probe rejects the
            // stream.
            if (ZPVRProvider.isCompatible (stream))
            {
                stream.Seek (0, SeekOrigin.Begin);
                image = ZPVRProvider.CreateImage (stream, option, this.flags);
            }
            else
            {
            stream.Seek(0, SeekOrigin.Begin);
                if (PVRImage.isCompatible(stream))
                {
                stream.Seek(0, SeekOrigin.Begin);
                image = PVRImage.CreateImage(stream, option, this.flags);
                return image;
            }
            }

            return image;
        }
    }
}
