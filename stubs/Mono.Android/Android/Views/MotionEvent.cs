// Stand-in for the Android host (Mono.Android): android.view.MotionEvent, a touch on the screen.
// The host makes them with Obtain, one pointer (id 0) each.
using Android.Runtime;

namespace Android.Views
{
    [Register("android/view/MotionEvent", DoNotGenerateAcw = true)]
    public sealed class MotionEvent : Java.Lang.Object
    {
        MotionEventActions action;
        float x;
        float y;

        MotionEvent()
        {
        }

        public static MotionEvent Obtain(long downTime, long eventTime, MotionEventActions action, float x, float y, MetaState metaState)
        {
            return new MotionEvent { EventTime = eventTime, action = action, x = x, y = y };
        }

        /// <summary>Milliseconds since boot.</summary>
        public long EventTime { get; private set; }

        /// <summary>The action without the pointer index.</summary>
        public MotionEventActions ActionMasked
        {
            get { return action & MotionEventActions.Mask; }
        }

        /// <summary>The index of the pointer that went down or up, for PointerDown and PointerUp.</summary>
        public int ActionIndex
        {
            get { return ((int)action & (int)MotionEventActions.PointerIndexMask) >> (int)MotionEventActions.PointerIndexShift; }
        }

        public int GetPointerId(int pointerIndex)
        {
            return 0;
        }

        /// <summary>-1 when no pointer of this id is in the event.</summary>
        public int FindPointerIndex(int pointerId)
        {
            return pointerId == 0 ? 0 : -1;
        }

        public float GetX(int pointerIndex)
        {
            return x;
        }

        public float GetY(int pointerIndex)
        {
            return y;
        }
    }
}
