// Stand-in for the Android host (Mono.Android): renumbers the resource ids of libraries at start; here no library's resources are merged, so the ids stay as generated.
namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        public static void UpdateIdValues()
        {
        }
    }
}
