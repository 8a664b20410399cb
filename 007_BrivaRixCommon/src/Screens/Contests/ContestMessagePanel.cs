using Evtero;
using Evtero.Content;
using Evtero.Scene;
using Evtero.SceneV2;
using Evtero.SceneV2.Resource;
using Evtero.SceneV2.Widgets;

namespace BrivaRix.Common.Screens.Contests
{
    /// <summary>
    /// A contest panel state that says something in the coming-soon scene's five lines, with its
    /// button to play another contest.
    /// </summary>
    internal abstract class ContestMessagePanel : ContestPanelState
    {
        private readonly SceneObject _sceneObject;

        protected ContestMessagePanel(IContentManager contentManager, IContestPanelEventHandler eventHandler, params string[] lines)
            : base(eventHandler)
        {
            var sceneBuilder = new SceneBuilder(Static.Game, contentManager);
            var sceneResource = contentManager.Load<SceneResource>("sceneContestComingSoon.object");
            _sceneObject = sceneBuilder.BuildSceneObject<SceneObject>(FastString.Make("root"), sceneResource);

            var playNewContest = _sceneObject.FindById<Button>("PlayNewContestBtn");
            playNewContest.Clicked += () => EventHandler.OnPlayNewContest();
            _soundManager.Subscribe(playNewContest);
            SetLines(lines);
        }

        public override SceneObject SceneObject
        {
            get { return _sceneObject; }
        }

        /// <summary>
        /// Fills Line0 to Line4, blanking those without a line.
        /// </summary>
        protected void SetLines(params string[] lines)
        {
            for (int i = 0; i < 5; i++)
            {
                _sceneObject.FindById<TextSceneObject>("Line" + i).Text = i < lines.Length ? lines[i] : string.Empty;
            }
        }
    }
}
