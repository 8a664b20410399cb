// Stand-in for the Android host (Mono.Android): Android version numbers.
namespace Android.OS
{
    public enum BuildVersionCodes
    {
        HoneycombMr2 = 13,
        IceCreamSandwichMr1 = 15,
        Lollipop = 21,
    }
}
