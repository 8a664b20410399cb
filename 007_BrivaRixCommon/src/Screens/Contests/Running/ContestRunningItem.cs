/*
 * Shows one running contest in a scroll list: machine icon, rank, prize, remaining time and a
 * progress bar. InitializeComponents finds the child objects by id and subscribes OnUpdate to the
 * time text's frame pulse. SetData then stores the data and fills every field. On each pulse,
 * OnUpdate rereads TimeToFinish from the stored data. It redraws the time and progress only when
 * the scaled whole value changes.
 */
using BrivaRix.Common.Screens.Contests.Data;
using BrivaRix.Common.Utils;
using Evtero;
using Evtero.Content;
using Evtero.SceneV2.Scroll;
using Evtero.Scene;
using Slots.Common.Utils;

namespace BrivaRix.Common.Screens.Contests.Running
{
    internal class ContestRunningItem : ScrollSceneItem
    {
        private SceneObject _sprite;
        private TextSceneObject _coins;
        private TextSceneObject _place;
        private TextSceneObject _time;
        private ContestRunningItemData _data;
        /// <summary>
        /// TimeToFinish times 0.001, truncated; each pulse compares against it to skip redundant
        /// redraws.
        /// </summary>
        private long _lastTime;
        private ContestProgress _progress;

        public ContestRunningItem(IContentManager contentManager)
            : base(contentManager, "sceneRunning.object")
        {

        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();

            var progressObject = _sceneObject.FindById<SceneObject>("Progress");
            _progress = new ContestProgress(progressObject.Model);
            _sprite = _sceneObject.FindById<SceneObject>("ForIcon");
            _coins = _sceneObject.FindById<TextSceneObject>("CoinsText");
            _place = _sceneObject.FindById<TextSceneObject>("PlaceText");
            _time = _sceneObject.FindById<TextSceneObject>("TimeText");
            _time.FramePulse.FramePulsate += OnUpdate;
        }

        public void SetData(ContestRunningItemData data)
        {
            _data = data;
            _sprite.SetSingleChild(data.MachineButton);
            _place.Text = data.Info.Rank.ToCommaSeparatedString();
            _coins.Text = data.Info.Prize.ToShortenedString();
            _time.Text = data.Info.TimeToFinish.ToTimeString();
            // Seeds the comparison value so the next pulse doesn't redraw the text just set.
            _lastTime = (long)(data.Info.TimeToFinish * .001f);
            UpdateProgress();
        }

        private void UpdateProgress()
        {
            // Fraction elapsed: it is 0 when TimeToFinish equals Duration and 1 when TimeToFinish
            // reaches zero.
            var progress = 1d - _data.Info.TimeToFinish / _data.Info.Duration;
            _progress.Update(progress);
        }

        private void OnUpdate(GameTime obj)
        {
            // Pulses can arrive before SetData has stored any data.
            if (_data == null)
                return;

            // For example, 12345 and 12999 both truncate to 12, so the text changes only once the
            // value drops to 11999, which gives 11.
            var lastTime = (long)(_data.Info.TimeToFinish * .001f);
            if (_lastTime != lastTime)
            {
                _time.Text = _data.Info.TimeToFinish.ToTimeString();
                _lastTime = lastTime;
                UpdateProgress();
            }
        }
    }
}
