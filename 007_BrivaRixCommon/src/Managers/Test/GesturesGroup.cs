using System;
using System.Threading;
using Evtero;
using Evtero.Events;
using Evtero.Input;

namespace BrivaRix.Common.Managers.Test
{
    /// <summary>
    /// Gestures recognised on a touch panel. A gesture is watched while something retains it; its
    /// listener's events are raised on the given context. A long tap is a touch the engine takes
    /// for a long touch (see <see cref="LongTouchEvent"/>), told when it ends.
    /// </summary>
    public class GesturesGroup : ITouchListener
    {
        private readonly SynchronizationContext _context;
        private ITouchPanel _touchPanel;
        private bool _listening;
        private bool _moved;

        public GesturesGroup(SynchronizationContext context)
        {
            _context = context;
            LongTap = new LongTapGesture(this);
        }

        public LongTapGesture LongTap { get; private set; }

        public ITouchPanel TouchPanel
        {
            get { return _touchPanel; }
            set
            {
                StopListening();
                _touchPanel = value;
                UpdateListening();
            }
        }

        private void UpdateListening()
        {
            if (_touchPanel != null && !_listening && LongTap.IsRetained)
            {
                _touchPanel.AddListener(this);
                _listening = true;
            }
        }

        private void StopListening()
        {
            if (_listening)
            {
                _touchPanel.RemoveListener(this);
                _listening = false;
            }
        }

        void ITouchListener.Begin(Touch begin)
        {
            _moved = false;
        }

        void ITouchListener.Move(Touch begin, Touch move)
        {
            if (Math.Abs(move.Location.X - begin.Location.X) > LongTouchEvent.Tolerance || Math.Abs(move.Location.Y - begin.Location.Y) > LongTouchEvent.Tolerance)
            {
                _moved = true;
            }
        }

        void ITouchListener.End(Touch begin, Touch up)
        {
            if (!_moved && up.Time - begin.Time >= LongTouchEvent.Duration)
            {
                _context.Post(state => LongTap.Listener.OnLongTap(begin), null);
            }
        }

        void ITouchListener.Cancel()
        {
            _moved = true;
        }

        public class LongTapGesture
        {
            private readonly GesturesGroup _group;
            private int _retainCount;

            internal LongTapGesture(GesturesGroup group)
            {
                _group = group;
                Listener = new LongTapListener();
            }

            public LongTapListener Listener { get; private set; }

            internal bool IsRetained
            {
                get { return _retainCount > 0; }
            }

            /// <summary>
            /// Starts watching for long taps, if no one watched yet.
            /// </summary>
            public void Retain()
            {
                _retainCount++;
                _group.UpdateListening();
            }
        }

        public class LongTapListener
        {
            public event Action<Touch> LongTap = delegate { };

            internal void OnLongTap(Touch touch)
            {
                LongTap(touch);
            }
        }
    }
}
