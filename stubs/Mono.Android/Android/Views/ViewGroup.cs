// Stand-in for the Android host (Mono.Android): android.view.ViewGroup, a view holding others.
using Android.Content;
using Android.Runtime;

namespace Android.Views
{
    [Register("android/view/ViewGroup", DoNotGenerateAcw = true)]
    public class ViewGroup : View, IViewParent
    {
        public ViewGroup(Context context) : base(context)
        {
        }

        public void RemoveView(View view)
        {
            if (view.Parent == this)
                view.Parent = null;
        }
    }
}
