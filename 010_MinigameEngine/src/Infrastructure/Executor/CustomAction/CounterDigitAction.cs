using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Evtero.Actions;
using Evtero.Scene;

namespace MinigameEngine.Infrastructure.Executor.CustomAction
{
    /// <summary>
    /// Action for operate with numbers.
    /// </summary>
    public class CounterDigitAction : AbstractIntervalAction
    {
        /// <summary>
        /// Gets start value.
        /// </summary>
        public long StartValue { get; private set; }

        /// <summary>
        /// Gets end value.
        /// </summary>
        public long EndValue { get; private set; }

        private readonly List<BaseTextLabel> _textSceneObjects;

        /// <summary>
        /// When true, the start value is read from the first label's text in Begin, not at
        /// construction.
        /// </summary>
        private readonly bool _startFromCurrent;

        private long _delta;
        private bool _isDone;
        private long _textValue;
        private int _signCorrection;

        private CounterDigitAction(long start, long end, float duration)
        {
            this.UpdateStartValue(start, end);
            this.Duration = duration;
            this._textSceneObjects = new List<BaseTextLabel>();
            this._startFromCurrent = false;
        }

        /// <summary>
        /// StartValue and the delta stay unset until Begin reads the label text.
        /// </summary>
        private CounterDigitAction(long end, float duration)
        {
            this.EndValue = end;
            this.Duration = duration;
            this._textSceneObjects = new List<BaseTextLabel>();
            this._startFromCurrent = true;
        }

        /// <summary>
        /// Creates action.
        /// </summary>
        /// <param name="texts">Scene objects, which must be involved in action.</param>
        /// <param name="start">Start value.</param>
        /// <param name="end">End value.</param>
        /// <param name="duration">Action duration.</param>
        public CounterDigitAction(IEnumerable<BaseTextLabel> texts, long start, long end, float duration)
            : this(start, end, duration)
        {
            this._textSceneObjects.AddRange(texts);
        }

        /// <summary>
        /// Creates action with start value from current text in scene object.
        /// </summary>
        /// <param name="texts">Scene objects, which must be involved in action.</param>
        /// <param name="end">End value.</param>
        /// <param name="duration">Action duration.</param>
        public CounterDigitAction(IEnumerable<BaseTextLabel> texts, long end, float duration)
            : this(end, duration)
        {
            this._textSceneObjects.AddRange(texts);
        }

        /// <summary>
        /// Creates action.
        /// </summary>
        /// <param name="text">Scene objects, which must be involved in action.</param>
        /// <param name="start">Start value.</param>
        /// <param name="end">End value.</param>
        /// <param name="duration">Action duration.</param>
        public CounterDigitAction(BaseTextLabel text, long start, long end, float duration)
            : this(start, end, duration)
        {
            this._textSceneObjects.Add(text);
        }

        /// <summary>
        /// Creates action with start value from current text in scene object.
        /// </summary>
        /// <param name="text">Scene objects, which must be involved in action.</param>
        /// <param name="end">End value.</param>
        /// <param name="duration">Action duration.</param>
        public CounterDigitAction(BaseTextLabel text, long end, float duration)
            : this(end, duration)
        {
            this._textSceneObjects.Add(text);
        }

        /// <summary>
        /// Is Finished.
        /// </summary>
        protected override bool Finished()
        {
            // The action ends either when its time runs out or when the counter has passed
            // EndValue.
            return base.Finished() || this._isDone;
        }

        /// <summary>
        /// Begins action.
        /// </summary>
        public override void Begin()
        {
            if (this._startFromCurrent)
            {
                var text = this._textSceneObjects.First();
                long start;
                // The parse result is ignored: text that cannot be parsed leaves start at 0.
                // Grouped input such as "-1,234" parses, which matches the "#,0" output written
                // below.
                long.TryParse(text.Text, NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowLeadingSign | NumberStyles.AllowThousands,
                    CultureInfo.InvariantCulture, out start);
                this.UpdateStartValue(start, this.EndValue);
            }
            base.Begin();
        }

        private void UpdateStartValue(long start, long end)
        {
            this.StartValue = this._textValue = start;
            this.EndValue = end;
            this._delta = this.EndValue - this.StartValue;
            // Counting down flips the sign so that one test works in both directions. A zero delta
            // counts as upward.
            this._signCorrection = this._delta < 0 ? -1 : 1;
        }

        /// <summary>
        /// Updates the object action.
        /// </summary>
        /// <param name="elapsedtime">Elapsedtime.</param>
        /// <param name="lastupdatetime">The last update time.</param>
        protected override void Update(float elapsedtime, float lastupdatetime)
        {
            // Linear in time, with the cast truncating toward zero. Example: start 100, end 200,
            // duration 2, elapsed 0.5 gives 125.
            this._textValue = (long)(this.StartValue + this._delta * elapsedtime / this.Duration);

            // True while the value has not passed EndValue. Example counting down 10 to 0: a value
            // of -1 gives -1 * (-1 - 0) = 1 > 0, which finishes the action.
            if (this._signCorrection * (this._textValue - this.EndValue) <= 0)
            {
                foreach (var item in this._textSceneObjects)
                {
                    // The invariant "#,0" format groups thousands, so 1234567 shows as
                    // "1,234,567".
                    item.Text = this._textValue.ToString("#,0", CultureInfo.InvariantCulture);
                }
            }
            else
            {
                // Past the end, every label is set to exactly EndValue before the action is ended.
                foreach (var item in this._textSceneObjects)
                {
                    item.Text = this.EndValue.ToString("#,0", CultureInfo.InvariantCulture);
                }
                this._isDone = true;
                this.End();
            }
        }
    }
}
