// Stand-in for the Android host (Mono.Android): android.content.IntentFilter, the actions a receiver answers and the link schemes an activity opens.
using System.Collections.Generic;
using Android.Runtime;

namespace Android.Content
{
    [Register("android/content/IntentFilter", DoNotGenerateAcw = true)]
    public class IntentFilter : Java.Lang.Object
    {
        readonly List<string> actions = new List<string>();
        readonly List<string> schemes = new List<string>();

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

        public void AddDataScheme(string scheme)
        {
            if (!schemes.Contains(scheme))
                schemes.Add(scheme);
        }

        /// <summary>Host side: whether the filter takes the intent: its action, and its link's scheme when the filter names schemes.</summary>
        internal bool Matches(Intent intent)
        {
            return MatchAction(intent.Action) && (schemes.Count == 0 || intent.Data != null && schemes.Contains(intent.Data.Scheme));
        }
    }
}
