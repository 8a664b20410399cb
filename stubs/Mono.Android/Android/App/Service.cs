// Stand-in for the Android host (Mono.Android): android.app.Service; a bound service hands its binder to whoever binds to it, a started one is made and handed the intent.
using System;
using Android.Content;
using Android.OS;
using Android.Runtime;

namespace Android.App
{
    [Register("android/app/Service", DoNotGenerateAcw = true)]
    public abstract class Service : Context
    {
        protected Service()
        {
        }

        public abstract IBinder OnBind(Intent intent);

        /// <summary>Host side: a started service receives its intent here.</summary>
        internal virtual void OnStart(Intent intent)
        {
        }

        /// <summary>
        /// Host side: starts the service class an intent names, as Android does for startService
        /// or a pending intent's service.
        /// </summary>
        internal static void Start(Intent intent)
        {
            if (intent.ComponentType == null)
                throw new Java.Lang.IllegalArgumentException("Service Intent must be explicit: " + intent.Action);
            var service = (Service)Activator.CreateInstance(intent.ComponentType);
            service.OnStart(intent);
        }
    }
}
