// Stand-in for the Android host (Mono.Android): android.content.IntentFilter, the actions a receiver answers.
using System.Collections.Generic;
using Android.Runtime;

namespace Android.Content
{
    [Register("android/content/IntentFilter", DoNotGenerateAcw = true)]
    public class IntentFilter : Java.Lang.Object
    {
        readonly List<string> actions = new List<string>();

        public IntentFilter()
        {
        }

        public IntentFilter(string action)
        {
            AddAction(action);
        }

        /// <summary>Receivers of higher priority get a broadcast first.</summary>
        public int Priority { get; set; }

        public void AddAction(string action)
        {
            if (!actions.Contains(action))
                actions.Add(action);
        }

        public bool MatchAction(string action)
        {
            return action != null && actions.Contains(action);
        }
    }
}
