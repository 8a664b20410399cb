// Stand-in for the Android host (Mono.Android): android.content.pm.ResolveInfo, an installed component that answers an intent.
using Android.App;
using Android.Runtime;

namespace Android.Content.PM
{
    [Register("android/content/pm/ResolveInfo", DoNotGenerateAcw = true)]
    public class ResolveInfo : Java.Lang.Object
    {
        internal ResolveInfo(ComponentName component, string action, Service service)
        {
            Component = component;
            Action = action;
            Service = service;
        }

        internal ComponentName Component { get; private set; }

        internal string Action { get; private set; }

        internal Service Service { get; private set; }
    }
}
