using System;
using System.Threading;
using Evtero;
using Evtero.Audio;
using Evtero.Content;
using Evtero.Graphics;
using Evtero.Input;
using Evtero.Storage;

namespace BrivaRix.Tests
{
    /// <summary>
    /// A platform with what the test gives it and nothing else; its game thread is the thread that
    /// made it unless the test gives one.
    /// </summary>
    sealed class TestPlatform : IPlatform, IThreadEnvironment
    {
        public TestPlatform()
        {
            GameThreadEnvironment = this;
        }

        public IThreadEnvironment GameThreadEnvironment { get; set; }
        public IGraphicsDevice GraphicsDevice { get; set; }
        public IGraphicsAdapter DefaultGraphicsAdapter { get; set; }
        public IContentProvidersFactory ContentProviderFactory { get; set; }
        public IFileSystem FileSystem => null;
        public AudioManager AudioManager => null;
        public IWindow Window => null;
        public ITouchPanel TouchPanel => null;
        public IInputManager InputManager => null;
        public SynchronizationContext SynchronizationContext => null;
        public int ManagedThreadID { get; } = Environment.CurrentManagedThreadId;
    }
}
