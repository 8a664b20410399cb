using System;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Text;
using Evtero;
using Evtero.Content;
using Evtero.Graphics;

namespace BrivaRix.Tests.Evtero.Content
{
    /// <summary>
    /// An IPlatform with the graphics device and the engine's own content provider factory, and
    /// nothing else.
    /// </summary>
    public class ContentPlatform : DispatchProxy
    {
        IGraphicsDevice device;
        readonly IContentProvidersFactory factory = new ContentProviderFactory();

        public static IPlatform Create(IGraphicsDevice device)
        {
            var platform = Create<IPlatform, ContentPlatform>();
            ((ContentPlatform)(object)platform).device = device ?? Create<IGraphicsDevice, NoDevice>();
            return platform;
        }

        protected override object Invoke(MethodInfo targetMethod, object[] args)
        {
            switch (targetMethod.Name)
            {
                case "get_GraphicsDevice": return device;
                case "get_ContentProviderFactory": return factory;
            }
            throw new NotSupportedException(targetMethod.Name);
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

        /// <summary>JSON written with ' for " to keep the tests readable.</summary>
        public static string Json(string text) => text.Replace('\'', '"');
    }
}
