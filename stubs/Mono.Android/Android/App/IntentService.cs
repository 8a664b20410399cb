// Stand-in for the Android host (Mono.Android): android.app.IntentService, a started service that handles its intents one by one on its own thread and stops once none is left.
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using Android.Content;
using Android.OS;
using Android.Runtime;

namespace Android.App
{
    [Register("android/app/IntentService", DoNotGenerateAcw = true)]
    public abstract class IntentService : Service
    {
        readonly string name;
        BlockingCollection<KeyValuePair<Intent, int>> starts;

        protected IntentService(string name)
        {
            this.name = name;
        }

        public override void OnCreate()
        {
            base.OnCreate();
            starts = new BlockingCollection<KeyValuePair<Intent, int>>();
            var queue = starts;
            new Thread(() =>
            {
                foreach (var start in queue.GetConsumingEnumerable())
                {
                    OnHandleIntent(start.Key);
                    StopSelf(start.Value);
                }
            }) { IsBackground = true, Name = "IntentService[" + name + "]" }.Start();
        }

        public override StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId)
        {
            starts.Add(new KeyValuePair<Intent, int>(intent, startId));
            return StartCommandResult.NotSticky;
        }

        public override void OnDestroy()
        {
            starts.CompleteAdding();
        }

        public override IBinder OnBind(Intent intent)
        {
            return null;
        }

        protected abstract void OnHandleIntent(Intent intent);
    }
}
