using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Evtero;
using Evtero.Content;
using Evtero.Graphics;
using Evtero.Input;

namespace BrivaRix.Tests.Evtero.Scene
{
    /// <summary>A platform with the test's GL device (or none), on the calling thread.</summary>
    sealed class ScenePlatform : IPlatform, IThreadEnvironment
    {
        public ScenePlatform(IGraphicsDevice device = null, IGraphicsAdapter adapter = null)
        {
            GraphicsDevice = device;
            DefaultGraphicsAdapter = adapter;
        }

        public IThreadEnvironment GameThreadEnvironment => this;
        public IWindow Window => null;
        public ITouchPanel TouchPanel => null;
        public IInputManager InputManager => null;
        public IGraphicsAdapter DefaultGraphicsAdapter { get; }
        public IGraphicsDevice GraphicsDevice { get; }
        public global::Evtero.Storage.IFileSystem FileSystem => null;
        public IContentProvidersFactory ContentProviderFactory => null;
        public global::Evtero.Audio.AudioManager AudioManager => null;
        public SynchronizationContext SynchronizationContext => null;
        public int ManagedThreadID => Thread.CurrentThread.ManagedThreadId;
    }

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
