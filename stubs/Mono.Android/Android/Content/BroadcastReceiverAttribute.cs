// Stand-in for the Android host (Mono.Android): marks a broadcast receiver for the manifest.
using System;

namespace Android.Content
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class BroadcastReceiverAttribute : Attribute
    {
        public bool Enabled { get; set; } = true;

        /// <summary>Whether other applications may send to it.</summary>
        public bool Exported { get; set; }
    }
}
