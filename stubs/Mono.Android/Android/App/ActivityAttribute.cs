// Stand-in for the Android host (Mono.Android): marks an activity for the manifest.
using System;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }

        public string Icon { get; set; }

        /// <summary>The activity's Java class name, which intents name it by.</summary>
        public string Name { get; set; }

        public Android.Content.PM.LaunchMode LaunchMode { get; set; }

        /// <summary>The activity the launcher starts: the manifest gives it the MAIN/LAUNCHER intent filter.</summary>
        public bool MainLauncher { get; set; }
    }
}
