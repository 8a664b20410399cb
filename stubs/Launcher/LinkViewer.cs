// Launcher stand-in: the phone's browser and store app, which open the web and store links the app hands to Android (ACTION_VIEW).
using System;
using Android.App;
using Android.Content;
using Android.OS;

namespace Launcher
{
    /// <summary>
    /// Opened with a link, it shows on the launcher's standard error what it opens, in the browser
    /// or the store, and the player comes back to the game at once.
    /// </summary>
    sealed class LinkViewer : Activity
    {
        static readonly string[] WebSchemes = { "http", "https" };
        static readonly string[] StoreSchemes = { "market", "amzn" };

        /// <summary>Installs it on the device for the links of its schemes, as a phone has its browser and store.</summary>
        public static void Install()
        {
            var filter = new IntentFilter(Intent.ActionView);
            foreach (var scheme in WebSchemes)
                filter.AddDataScheme(scheme);
            foreach (var scheme in StoreSchemes)
                filter.AddDataScheme(scheme);
            Android.Content.PM.PackageManager.InstallActivity(typeof(LinkViewer), filter);
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            var app = Array.IndexOf(StoreSchemes, Intent.Data.Scheme) >= 0 ? "store" : "browser";
            Console.Error.WriteLine("launcher: the {0} opens {1}", app, Intent.Data);
            Finish();
        }
    }
}
