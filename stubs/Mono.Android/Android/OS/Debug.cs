// Stand-in for the Android host (Mono.Android): android.os.Debug, the process's memory outside the managed heap.
namespace Android.OS
{
    public static class Debug
    {
        public static long NativeHeapAllocatedSize
        {
            get { return System.Math.Max(0, System.Environment.WorkingSet - System.GC.GetTotalMemory(false)); }
        }
    }
}
