using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Text;
using Evtero;
using Evtero.Content;
using Evtero.Graphics;

namespace BrivaRix.Tests.Evtero.Content
{
    /// <summary>
    /// An IPlatform with the graphics device, the engine's own content provider factory, and
    /// the thread that made it as the game's thread; it has nothing else.
    /// </summary>
    static class ContentPlatform
    {
        public static IPlatform Create(IGraphicsDevice device)
        {
            return new TestPlatform
            {
                GraphicsDevice = device ?? DispatchProxy.Create<IGraphicsDevice, NoDevice>(),
                ContentProviderFactory = new ContentProviderFactory(),
            };
        }
    }

    /// <summary>A device no test draws on: its events can be subscribed, nothing more.</summary>
    public class NoDevice : DispatchProxy
    {
        protected override object Invoke(MethodInfo targetMethod, object[] args)
        {
            if (targetMethod.Name.StartsWith("add_") || targetMethod.Name.StartsWith("remove_"))
                return null;
            throw new NotSupportedException(targetMethod.Name);
        }
    }

    static class Package
    {
        /// <summary>A zip of the given entries, text as UTF-8.</summary>
        public static byte[] Zip(params (string name, object content)[] entries)
        {
            var bytes = new MemoryStream();
            using (var zip = new ZipArchive(bytes, ZipArchiveMode.Create))
            {
                foreach (var (name, content) in entries)
                {
                    using (var s = zip.CreateEntry(name).Open())
                        s.Write(content as byte[] ?? Encoding.UTF8.GetBytes((string)content));
                }
            }
            return bytes.ToArray();
        }

        /// <summary>A PVR file of a w x h image of one opaque RGBA colour.</summary>
        public static byte[] Pvr(int w, int h, byte r, byte g, byte b)
        {
            var bytes = new MemoryStream();
            var writer = new BinaryWriter(bytes);
            writer.Write(0x03525650u);
            writer.Write(0u);
            writer.Write(0x61626772u);   // channels r, g, b, a
            writer.Write(0x08080808u);   // 8 bits each
            writer.Write(new uint[] { 0, 0, (uint)h, (uint)w, 1, 1, 1, 1, 0 }.SelectMany(BitConverter.GetBytes).ToArray());
            for (int i = 0; i < w * h; i++)
                writer.Write(new[] { r, g, b, (byte)255 });
            return bytes.ToArray();
        }

        /// <summary>JSON written with ' for " to keep the tests readable.</summary>
        public static string Json(string text) => text.Replace('\'', '"');
    }
}
