// Stand-in for the Android host (Mono.Android): what a started service asks for should its process die.
namespace Android.App
{
    public enum StartCommandResult
    {
        Sticky = 1,
        NotSticky = 2,
    }
}
