using System;
using BrivaRix.Common.Screens.Contests.Data;
using Evtero;
using Evtero.Content;
using Evtero.Scene;
using Evtero.SceneV2;
using Evtero.SceneV2.Resource;
using Slots.Common.Utils;

namespace BrivaRix.Common.Screens.Contests
{
    /// <summary>
    /// The player has not scored enough yet to be ranked: the score, the threshold and a bar
    /// towards it; ThresholdPassed is raised once the score reaches it.
    /// </summary>
    internal class ContestThresholdSubPanel : ContestSubPanel
    {
        private readonly SceneObject _sceneObject;
        private readonly TextSceneObject _scoreText;
        private readonly ContestProgress _progress;
        private bool _passed;

        public event Action ThresholdPassed = delegate { };

        public ContestThresholdSubPanel(SceneBuilder sceneBuilder, IContentManager contentManager)
        {
            var sceneResource = contentManager.Load<SceneResource>("sceneContestThreshold.object");
            _sceneObject = sceneBuilder.BuildSceneObject<SceneObject>(FastString.Make("root"), sceneResource);
            _scoreText = _sceneObject.FindById<TextSceneObject>("ScoreText");
            _progress = new ContestProgress(_sceneObject.FindById<SceneObject>("Progress").Model);
        }

        public override SceneObject SceneObject
        {
            get { return _sceneObject; }
        }

        public override void Init(ContestInfo contest)
        {
            Update(contest);
        }

        public override void Update(ContestInfo contest)
        {
            var score = contest.Dto.userInfoDto != null ? contest.Dto.userInfoDto.value : 0;
            var threshold = contest.Dto.clientContestInfoDto.eligibilityTh;
            _scoreText.Text = string.Format("{0} / {1} PTS", score.ToCommaSeparatedString(), threshold.ToCommaSeparatedString());
            _progress.Update(threshold > 0 ? Math.Min(1, score / threshold) : 1);
            if (!_passed && score >= threshold)
            {
                _passed = true;
                ThresholdPassed();
            }
        }
    }
}
