// Stand-in for the Android host (Mono.Android): android.content.BroadcastReceiver.
using System;
using Android.Runtime;

namespace Android.Content
{
    [Register("android/content/BroadcastReceiver", DoNotGenerateAcw = true)]
    public abstract class BroadcastReceiver : Java.Lang.Object
    {
        bool ordered;
        bool aborted;

        protected BroadcastReceiver()
        {
        }

        protected BroadcastReceiver(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        public abstract void OnReceive(Context context, Intent intent);

        /// <summary>Keeps an ordered broadcast from the receivers after this one; an unordered one goes on.</summary>
        public void InvokeAbortBroadcast()
        {
            if (ordered)
                aborted = true;
        }

        /// <summary>Host side: hands the broadcast to OnReceive; true when the receiver aborted it.</summary>
        internal bool Receive(Context context, Intent intent, bool ordered)
        {
            lock (this)
            {
                this.ordered = ordered;
                aborted = false;
                OnReceive(context, intent);
                return aborted;
            }
        }
    }
}
