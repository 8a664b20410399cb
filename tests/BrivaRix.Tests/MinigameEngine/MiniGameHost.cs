using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Threading;
using Evtero;
using Evtero.Audio;
using Evtero.Content;
using Evtero.Graphics;
using Evtero.Scene;
using Evtero.SceneV2.Resource;
using Evtero.Storage;
using MinigameEngine.Infrastructure.Interface;

namespace BrivaRix.Tests.MinigameEngine
{
    /// <summary>
    /// The game thread is the test's thread: work sent from a worker waits until the next frame
    /// runs it, as the game's own thread would.
    /// </summary>
    sealed class GameThread : SynchronizationContext, IPlatform, IThreadEnvironment
    {
        readonly ConcurrentQueue<Action> work = new ConcurrentQueue<Action>();

        public int ManagedThreadID { get; } = Environment.CurrentManagedThreadId;
        public IThreadEnvironment GameThreadEnvironment => this;
        public SynchronizationContext SynchronizationContext => this;
        public IGraphicsAdapter DefaultGraphicsAdapter => null;
        public IGraphicsDevice GraphicsDevice => null;
        public IFileSystem FileSystem => null;
        public IContentProvidersFactory ContentProviderFactory => null;
        public AudioManager AudioManager => null;
        public IWindow Window => null;
        public global::Evtero.Input.ITouchPanel TouchPanel => null;
        public global::Evtero.Input.IInputManager InputManager => null;

        public override void Post(SendOrPostCallback d, object state) => work.Enqueue(() => d(state));

        public override void Send(SendOrPostCallback d, object state)
        {
            if (Environment.CurrentManagedThreadId == ManagedThreadID)
            {
                d(state);
                return;
            }
            Exception error = null;
            using (var done = new ManualResetEventSlim())
            {
                work.Enqueue(() =>
                {
                    try { d(state); }
                    catch (Exception e) { error = e; }
                    finally { done.Set(); }
                });
                done.Wait();
            }
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
        }

        public void RunPending()
        {
            while (work.TryDequeue(out var action))
                action();
        }
    }

    /// <summary>The host's scenes: each scene file is built by the test.</summary>
    sealed class TestResources : IResourceManager
    {
        public readonly Dictionary<string, Func<SceneObject>> Scenes = new Dictionary<string, Func<SceneObject>>();
        public readonly List<string> Cleared = new List<string>();

        public SceneObject LoadScene(string sceneFile, string key = "root") => Scenes[sceneFile]();
        public void Clear(string sceneFile) => Cleared.Add(sceneFile);
        public void Clear(SceneObject scene) { }
        public SceneResource LoadResource(string sceneFile) => throw new NotSupportedException();
        public SceneObject BuildScene(SceneResource source) => throw new NotSupportedException();
    }

    sealed class TestCommonService : ICommonService
    {
        public int FooterDrawOrder => 100;
        public void CenterSceneFullPosition(SceneObject roundScene, Game game) { }
        public void CenterScene(SceneObject roundScene, Game game) { }
        public void FixSlotCoordinateSystemPosition(SceneObject roundScene) { }
    }

    sealed class TestFade : IFadeElement
    {
        public TestFade(Game game) => SceneElement = new SceneObject(game, null);

        public int DrawOrder { get; set; }
        public float Fade { get; set; }
        public SceneObject SceneElement { get; }
        public void Dispose() { }
    }
}
