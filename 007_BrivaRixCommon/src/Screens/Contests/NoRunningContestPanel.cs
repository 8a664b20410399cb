/*
 * Builds the panel shown when no contest is running. It loads the "sceneContestComingSoon.object"
 * scene resource and builds its root object, which the SceneObject property then exposes. It wires
 * the play button to the event handler's OnPlayNewContest, subscribes the button for sound, and
 * writes a fixed message into five text lines.
 */
using Evtero;
using Evtero.Content;
using Evtero.Scene;
using Evtero.SceneV2;
using Evtero.SceneV2.Resource;
using Evtero.SceneV2.Widgets;

namespace BrivaRix.Common.Screens.Contests
{
    internal class NoRunningContestPanel : ContestPanelState
    {
        public override SceneObject SceneObject
        {
            get { return _sceneObject; }
        }

        private readonly SceneObject _sceneObject;
        private Button _playNewContest;

        public NoRunningContestPanel(IContentManager contentManager, IContestPanelEventHandler eventHandler) : base(eventHandler)
        {
            SceneBuilder sceneBuilder = new SceneBuilder(Static.Game, contentManager);

            var sceneResource = contentManager.Load<SceneResource>("sceneContestComingSoon.object");
            _sceneObject = sceneBuilder.BuildSceneObject<SceneObject>(FastString.Make("root"), sceneResource);

            _playNewContest = _sceneObject.FindById<Button>("PlayNewContestBtn");
            _playNewContest.Clicked += () => EventHandler.OnPlayNewContest();
            // Entry i goes into the object named "Line" + i, so the five entries fill Line0 to
            // Line4, and the empty entries blank the last three lines.
            string[] names = new[] { "NO RUNNING", "CONTEST", "", "", "" };
            for (int i = 0; i < names.Length; i++)
            {
                _sceneObject.FindById<TextSceneObject>("Line" + i).Text = names[i];
            }

            _soundManager.Subscribe(_playNewContest);
        }
    }
}
