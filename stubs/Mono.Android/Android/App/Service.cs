// Stand-in for the Android host (Mono.Android): android.app.Service; a bound service hands its binder to whoever binds to it.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Runtime;

namespace Android.App
{
    [Register("android/app/Service", DoNotGenerateAcw = true)]
    public abstract class Service : Context
    {
        // The started services, one instance a class, as Android keeps them; their lifecycle calls
        // run one at a time under this lock, as they do on Android's main thread.
        static readonly Dictionary<Type, Service> started = new Dictionary<Type, Service>();
        int lastStartId;

        public abstract IBinder OnBind(Intent intent);

        public virtual void OnCreate()
        {
        }

        public virtual StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId)
        {
            return StartCommandResult.Sticky;
        }

        public virtual void OnDestroy()
        {
        }

        /// <summary>Stops the service, unless it was started again after the start of this id.</summary>
        public void StopSelf(int startId)
        {
            lock (started)
            {
                Service current;
                if (startId != lastStartId || !started.TryGetValue(GetType(), out current) || current != this)
                    return;
                started.Remove(GetType());
                OnDestroy();
            }
        }

        /// <summary>Host side: a start of the service class the intent names.</summary>
        internal static void Start(Intent intent)
        {
            lock (started)
            {
                Service service;
                if (!started.TryGetValue(intent.ComponentType, out service))
                {
                    service = (Service)Activator.CreateInstance(intent.ComponentType);
                    started.Add(intent.ComponentType, service);
                    service.OnCreate();
                }
                service.OnStartCommand(intent, 0, ++service.lastStartId);
            }
        }
    }
}
