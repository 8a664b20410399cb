/*
 * Sends streams with JPEG, PNG or GIF signatures to the Android bitmap decoder. Other formats, or
 * streams the Android decoder returns null for, fall back to the base ZPVR/PVR decoder.
 */
using System.IO;
using Evtero.Graphics;
using Evtero.Content;

namespace Evtero.Android.Content
{
	internal class AndroidImageProvider : ImageProvider
	{
		public override Image Decode (Stream stream, ImageOption option)
		{
			stream.Seek(0, SeekOrigin.Begin);
			if (Evtero.Graphics.Image.JpegCompatible(stream) || 
				Evtero.Graphics.Image.PngCompatible(stream) ||
				Evtero.Graphics.Image.GifCompatible(stream))
			{
				// The signature checks read from the stream, so it is rewound before decoding.
				stream.Seek(0, SeekOrigin.Begin);
				Image image = AndroidImage.CreateImage(stream, option);
				if (image != null)
					return image;
			}

			return base.Decode (stream, option);
		}
	}
}
