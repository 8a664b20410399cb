// Stand-in for the Android host (Mono.Android): the window manager of this host, with its one display.
namespace Android.Views
{
    sealed class WindowManager : Java.Lang.Object, IWindowManager
    {
        readonly Display display = new Display();

        public Display DefaultDisplay
        {
            get { return display; }
        }
    }
}
