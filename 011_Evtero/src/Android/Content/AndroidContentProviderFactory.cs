/*
 * Android content factory that returns the Android image provider. For video it tries a Bink
 * decoder first, then defers to the base lookup, which returns null.
 */
using System;
using System.IO;
using Evtero.Content;
using Evtero.ContentV2;
using Evtero.Internal.NativeBindings.Bink;
using Evtero.Video;

namespace Evtero.Android.Content
{
	internal class AndroidContentProviderFactory : Evtero.Content.ContentProviderFactory
	{
		public AndroidContentProviderFactory()
		{

		}

        public override Evtero.Content.IImageProvider GetImageProvider()
        {
            return new AndroidImageProvider();
        }

        public override IVideoDecoder GetVideoDecoder(Stream ms)
        {
			IVideoDecoder videoDecoder = null;
			ms.Seek (0, SeekOrigin.Begin);
			if(BinkVideoDecoder.IsCompatible(ms))
			{
				try
				{
					// The compatibility check read from the stream, so it is rewound again. If the
					// Bink constructor throws, the exception is ignored and the base lookup runs
					// instead.
					ms.Seek(0, SeekOrigin.Begin);
					videoDecoder = new BinkVideoDecoder(ms);
					return videoDecoder;
				}
				catch(Exception)
				{
				}
			}

            // 如果解码失败，按default的方式尝试解码
			return base.GetVideoDecoder(ms);
        }
	}
}
