using System;

namespace Slots.Common.Utils
{
    /// <summary>
    /// Shows a time left on each Update while there is some, and tells once when it has run out.
    /// </summary>
    public class Countdown
    {
        private readonly Func<TimeSpan> _timeLeft;
        private readonly Action<TimeSpan> _tick;
        private readonly Action _finished;
        private bool _finishedTold;

        public Countdown(Func<TimeSpan> timeLeft, Action<TimeSpan> tick, Action finished)
        {
            _timeLeft = timeLeft;
            _tick = tick;
            _finished = finished;
        }

        public void Update()
        {
            var left = _timeLeft();
            if (left > TimeSpan.Zero)
            {
                _finishedTold = false;
                _tick(left);
            }
            else if (!_finishedTold)
            {
                _finishedTold = true;
                _finished();
            }
        }
    }
}
