// Stand-in for the Android host (Mono.Android): an intent filter of a component in the manifest; "@PACKAGE_NAME@" in an action stands for the package name.
using System;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions)
        {
            Actions = actions;
        }

        public string[] Actions { get; private set; }

        /// <summary>Receivers of higher priority get a broadcast first.</summary>
        public int Priority { get; set; }

        public string[] Categories { get; set; }

        /// <summary>The scheme of the data URIs an activity answers (a link it opens).</summary>
        public string DataScheme { get; set; }
    }
}
