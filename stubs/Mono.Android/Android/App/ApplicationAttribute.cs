// Stand-in for the Android host (Mono.Android): marks the application class for the manifest.
using System;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class ApplicationAttribute : Attribute
    {
        public string Label { get; set; }

        public string Icon { get; set; }

        /// <summary>The Java name of the class.</summary>
        public string Name { get; set; }
    }
}
