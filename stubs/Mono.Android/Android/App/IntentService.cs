// Stand-in for the Android host (Mono.Android): android.app.IntentService, a started service that handles each intent on a worker thread.
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Android.Runtime;

namespace Android.App
{
    [Register("android/app/IntentService", DoNotGenerateAcw = true)]
    public abstract class IntentService : Service
    {
        readonly object worker = new object();

        protected IntentService(string name)
        {
        }

        /// <summary>Started, not bound: it gives no binder.</summary>
        public override IBinder OnBind(Intent intent)
        {
            return null;
        }

        protected abstract void OnHandleIntent(Intent intent);

        internal override void OnStart(Intent intent)
        {
            Task.Run(() =>
            {
                lock (worker)
                    OnHandleIntent(intent);
            });
        }
    }
}
