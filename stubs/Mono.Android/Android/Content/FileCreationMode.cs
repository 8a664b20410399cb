// Stand-in for the Android host (Mono.Android): who may read a file an app makes.
namespace Android.Content
{
    public enum FileCreationMode
    {
        Private = 0,
    }
}
