using System;
using System.Collections.Generic;
using Evtero;
using Evtero.Scene;
using Evtero.SceneV2.Resource;
using MinigameEngine.Infrastructure.Interface;

namespace BrivaRix.Tests.MinigameEngine
{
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
