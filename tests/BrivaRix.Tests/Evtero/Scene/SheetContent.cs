using System;
using System.Collections.Generic;
using System.IO;
using Evtero.Content;

namespace BrivaRix.Tests.Evtero.Scene
{
    /// <summary>Content that holds sprite frame sheets by name, as a content manager serves them.</summary>
    sealed class SheetContent : IContentManager
    {
        public readonly Dictionary<string, object> Items = new Dictionary<string, object>();

        public T Load<T>(string name, Stream stream = null)
        {
            return Items.TryGetValue(name, out object item) ? (T)item : default(T);
        }

        public object Load(Type type, string name, Stream stream = null) => Items[name];
        public T Load<T>(ResourceInfo info, Stream stream = null) => Load<T>(info.Name, stream);
        public object Load(Type type, ResourceInfo info, Stream stream = null) => Load(type, info.Name, stream);
        public string MakeAssetPath(string basePath, string assetName) => Path.Combine(basePath, assetName);
        public Stream OpenStream(string name) => null;
        public void UnLoad() { }
        public void Dispose() { }
    }
}
