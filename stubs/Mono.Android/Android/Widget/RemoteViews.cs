// Stand-in for the Android host (Mono.Android): android.widget.RemoteViews, a layout of another process with the texts set into its views.
using System.Collections.Generic;
using Android.Runtime;

namespace Android.Widget
{
    [Register("android/widget/RemoteViews", DoNotGenerateAcw = true)]
    public class RemoteViews : Java.Lang.Object
    {
        readonly Dictionary<int, string> texts = new Dictionary<int, string>();

        public RemoteViews(string packageName, int layoutId)
        {
            Package = packageName;
            LayoutId = layoutId;
        }

        public string Package { get; private set; }

        public int LayoutId { get; private set; }

        public void SetTextViewText(int viewId, string text)
        {
            texts[viewId] = text;
        }

        /// <summary>Host side: the text set into the view of that id, or null.</summary>
        public string GetTextViewText(int viewId)
        {
            string text;
            return texts.TryGetValue(viewId, out text) ? text : null;
        }
    }
}
